/*
 * Builds exports of an invoicing document and reads one back. ExportAsXml writes the DataSet
 * produced by CopyNewDataSet with its schema included, and ImportFromXml parses such XML into a
 * fresh DataSet and hands it to ImportFromDataSet. ExportAsTabDelimiterText writes a title line,
 * then one key-tab-value line per master field and master user-defined field, then a header row of
 * detail columns. After that it writes one line per detail row sorted by Seq, each followed by its
 * package detail lines. GenerateDetailAndPackageDetailRow writes those row lines and must keep the
 * same column order as the header row, and all members read the shared myDataSet tables and the
 * formatting settings.
 */
using System;
using System.Data;
using System.Text;
using System.IO;
using System.Xml;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.UDF;
using Convert = CYDETOR.Data.Convert;
using CYDETOR.TelroNex.Document;

namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// Represent the base class for all types of invoicing document: invoice, quotation, sales order.
    /// </summary>
    public abstract partial class InvoicingDocument : IDisposable, IImportExport
    {
        #region  Import / Export

        /// <summary>
        /// Export the document as xml string, including the schema
        /// </summary>
        /// <param name="dtlKeys"></param>
        /// <returns></returns>
        public string ExportAsXml(long[] dtlKeys)
        {
            // The StringWriter only buffers in memory; the using block disposes it after ToString
            // has captured the text.
            using (StringWriter sw = new StringWriter())
            {
                // WriteSchema puts the table definitions ahead of the data, so a reader such as
                // ImportFromXml can rebuild the tables with their column types instead of
                // inferring them.
                CopyNewDataSet(dtlKeys).WriteXml(sw, XmlWriteMode.WriteSchema);

                return sw.ToString();
            }
        }


        /// <summary>
        /// Create and return new DataSet that contains the current document info only
        /// </summary>
        /// <returns></returns>
        public DataSet CopyNewDataSet(long[] dtlKeys)
        {
            // An empty key array means export everything: Copy duplicates the structure and every
            // row of every table.
            if (dtlKeys.Length == 0)
            {
                return myDataSet.Copy();
            }

            // Clone copies only the structure (tables, columns, constraints, relations) with no
            // rows, so the selected rows can be imported one by one below.
            DataSet ds = myDataSet.Clone();
            // The three tables are looked up by the shared name constants, so the document's
            // DataSet must define all of them for the imports below to work.
            DataTable masterTable = ds.Tables[InvoicingDocument.MasterTableName];
            DataTable detailTable = ds.Tables[InvoicingDocument.DetailTableName];
            DataTable packageDetailTable = ds.Tables[InvoicingDocument.PackageDetailTableName];

            //Copy Master Row
            masterTable.ImportRow(this.MasterRow);

            //Copy Detail Row
            for (int i = 0; i < dtlKeys.Length; i++)
            {
                // Keys are processed in array order, so the exported detail rows follow the order
                // the caller gives.
                long dtlKey = dtlKeys[i];
                // Rows.Find searches by the primary key of mydtDetail, so that table needs a
                // primary key on the detail key. A key with no matching row returns null and is
                // skipped without error.
                DataRow dr = mydtDetail.Rows.Find(dtlKey);
                if (dr != null)
                {
                    // ImportRow copies the values and row state into the cloned table and leaves
                    // the document's own row untouched.
                    detailTable.ImportRow(dr);

                    // A non-empty PackageDocKey marks a packaged line, and DBNull converts to an
                    // empty string, so unpackaged lines skip the lookup. For packaged lines, every
                    // row returned by GetValidPackageDetailRows for this detail key is imported
                    // into the package detail table.
                    if (dr["PackageDocKey"].ToString().Length > 0)
                    {
                        //has package. then copy the correspoding package detail rows
                        Array.ForEach(this.GetValidPackageDetailRows(dtlKey), packageDetailTable.ImportRow);
                    }
                }
            }

            // The returned DataSet is separate from myDataSet, so changing it does not change the
            // document.
            return ds;
        }

        /// <summary>
        /// Export the document as tab delimiter text string
        /// </summary>
        /// <returns></returns>
        public string ExportAsTabDelimiterText()
        {
            // Maps the two-letter DocType to the title used in the first output line. An
            // unrecognised code leaves the title empty, so that line holds only the product name
            // and a trailing space.
            string tableType = "";
            if (this.DocType == "IV")
                tableType = "Invoice";
            else if (this.DocType == "CS")
                tableType = "Cash Sale";
            else if (this.DocType == "QT")
                tableType = "Quotation";
            else if (this.DocType == "SO")
                tableType = "Sales Order";
            else if (this.DocType == "DO")
                tableType = "Delivery Order";
            else if (this.DocType == "CN")
                tableType = "Credit Note";
            else if (this.DocType == "DN")
                tableType = "Debit Note";
            else if (this.DocType == "RQ")
                tableType = "Request Quotation";
            else if (this.DocType == "PI")
                tableType = "Purchase Invoice";
            else if (this.DocType == "CP")
                tableType = "Cash Purchase";
            else if (this.DocType == "PO")
                tableType = "Purchase Order";
            else if (this.DocType == "GR")
                tableType = "Goods Receive Note";
            else if (this.DocType == "PR")
                tableType = "Purchase Return";

            StringBuilder sb = new StringBuilder();
            // The first line is the current OEM product name followed by the title, for example
            // the product name plus Invoice for DocType IV. An empty line then separates it from
            // the fields.
            sb.AppendLine(string.Format("{0} {1}", Application.OEM.GetCurrentOEM().ProductName, tableType));
            sb.AppendLine();

            // The master table is only read, so it is used directly. The detail and package detail
            // tables are copied because the next steps add columns and write values that must not
            // reach the document's own tables.
            DataTable masterTable = myDataSet.Tables[InvoicingDocument.MasterTableName];
            DataTable detailTable = myDataSet.Tables[InvoicingDocument.DetailTableName].Copy();
            DataTable packageDetailTable = myDataSet.Tables[InvoicingDocument.PackageDetailTableName].Copy();

            // Only the first master row is exported, and the method expects at least one master
            // row to exist, otherwise Rows[0] throws.
            DataRow r = masterTable.Rows[0];

            // Adds the two package columns to the copy when absent, so the header always lists
            // them. PackageDetailItemCode is never filled here; package detail lines put their
            // item code in that position instead.
            if (!detailTable.Columns.Contains("PackageCode"))
            {
                detailTable.Columns.Add("PackageCode", typeof(string));
            }
            if (!detailTable.Columns.Contains("PackageDetailItemCode"))
            {
                detailTable.Columns.Add("PackageDetailItemCode", typeof(string));
            }
            foreach (DataRow dr in detailTable.Rows)
            {
                // Each packaged detail row costs one scalar query that fetches the package code by
                // DocKey. Rows with a DBNull PackageDocKey keep their existing PackageCode, which
                // is DBNull in a newly added column and is later written as an empty cell.
                if (dr["PackageDocKey"] != DBNull.Value)
                {
                    dr["PackageCode"] = myDBSetting.ExecuteScalar("Select PackageCode From Package Where DocKey=?",
                        CYDETOR.Data.Convert.ToInt64(dr["PackageDocKey"])).ToString();
                }
            }



            // Whichever of the two code columns the master table has decides the label written. A
            // table with neither column writes no line.
            if (r.Table.Columns.Contains("DebtorCode"))
                sb.AppendLine("DebtorCode\t" + r["DebtorCode"].ToString());
            else if (r.Table.Columns.Contains("CreditorCode"))
                sb.AppendLine("CreditorCode\t" + r["CreditorCode"].ToString());

            if (r.Table.Columns.Contains("DebtorName"))
                sb.AppendLine("DebtorName\t" + r["DebtorName"].ToString());
            else if (r.Table.Columns.Contains("CreditorName"))
                sb.AppendLine("CreditorName\t" + r["CreditorName"].ToString());


            sb.AppendLine("InvAddr1\t" + this.InvAddr1.ToString());
            sb.AppendLine("InvAddr2\t" + this.InvAddr2.ToString());
            sb.AppendLine("InvAddr3\t" + this.InvAddr3.ToString());
            sb.AppendLine("InvAddr4\t" + this.InvAddr4.ToString());
            sb.AppendLine("BranchCode\t" + this.BranchCode.ToString());
            // Location follows the same rule as the code and name: the sales column wins if
            // present, otherwise the purchase column is used, otherwise nothing is written.
            if (r.Table.Columns.Contains("SalesLocation"))
                sb.AppendLine("SalesLocation\t" + r["SalesLocation"].ToString());
            else if (r.Table.Columns.Contains("PurchaseLocation"))
                sb.AppendLine("PurchaseLocation\t" + r["PurchaseLocation"].ToString());

            sb.AppendLine("DocNo\t" + this.DocNo.ToString());
            // DocDate is unboxed straight to DateTime, so it must hold a value here. It is then
            // written in the general setting's date format.
            DateTime dt = (DateTime)this.DocDate;
            sb.AppendLine("Date\t" + myGeneralSetting.FormatDate(dt));
            sb.AppendLine("DisplayTerm\t" + this.DisplayTerm.ToString());

            // The agent line follows the same sales-or-purchase column choice as the location
            // line.
            if (r.Table.Columns.Contains("SalesAgent"))
                sb.AppendLine("SalesAgent\t" + r["SalesAgent"].ToString());
            else if (r.Table.Columns.Contains("PurchaseAgent"))
                sb.AppendLine("PurchaseAgent\t" + r["PurchaseAgent"].ToString());

            // ShipVia and ShipInfo are read through properties, but each is written only when the
            // master table has that column, so document types without these columns omit the
            // lines.
            if (r.Table.Columns.Contains("ShipVia"))
                sb.AppendLine("ShipVia\t" + this.ShipVia.ToString());

            if (r.Table.Columns.Contains("ShipInfo"))
                sb.AppendLine("ShipInfo\t" + this.ShipInfo.ToString());

            sb.AppendLine("CurrencyCode\t" + this.CurrencyCode.ToString());
            // The currency rate and footer amounts below use plain ToString, not the decimal
            // setting formats that are applied to detail amounts.
            sb.AppendLine("CurrencyRate\t" + this.CurrencyRate.ToString());

            if (r.Table.Columns.Contains("ToTaxCurrencyRate"))
                sb.AppendLine("ToTaxCurrencyRate\t" + this.ToTaxCurrencyRate.ToString());

            if (r.Table.Columns.Contains("MemberNo"))
                sb.AppendLine("MemberNo\t" + r["MemberNo"].ToString());

            sb.AppendLine("Description\t" + this.Description.ToString());
            sb.AppendLine("Ref\t" + this.Ref.ToString());
            sb.AppendLine("Remark1\t" + this.Remark1.ToString());
            sb.AppendLine("Remark2\t" + this.Remark2.ToString());
            sb.AppendLine("Remark3\t" + this.Remark3.ToString());
            sb.AppendLine("Remark4\t" + this.Remark4.ToString());

            sb.AppendLine("Attention\t" + this.Attention.ToString());
            sb.AppendLine("Phone1\t" + this.Phone1.ToString());
            sb.AppendLine("Fax1\t" + this.Fax1.ToString());

            // Each delivery address line is optional and is read directly from the master row.
            if (r.Table.Columns.Contains("DeliverAddr1"))
                sb.AppendLine("DeliverAddr1\t" + r["DeliverAddr1"].ToString());
            if (r.Table.Columns.Contains("DeliverAddr2"))
                sb.AppendLine("DeliverAddr2\t" + r["DeliverAddr2"].ToString());
            if (r.Table.Columns.Contains("DeliverAddr3"))
                sb.AppendLine("DeliverAddr3\t" + r["DeliverAddr3"].ToString());
            if (r.Table.Columns.Contains("DeliverAddr4"))
                sb.AppendLine("DeliverAddr4\t" + r["DeliverAddr4"].ToString());

            if (r.Table.Columns.Contains("SalesExemptionNo"))
                sb.AppendLine("SalesExemptionNo\t" + r["SalesExemptionNo"].ToString());

            // The expiry date line is written only when the column exists and holds a value. A
            // DBNull expiry produces no line at all rather than an empty one.
            if (r.Table.Columns.Contains("SalesExemptionExpiryDate") && r["SalesExemptionExpiryDate"] != DBNull.Value)
            {
                DateTime salesExpiryDate = Convert.ToDateTime(r["SalesExemptionExpiryDate"]);
                sb.AppendLine("SalesExemptionExpiryDate\t" + myGeneralSetting.FormatDate(salesExpiryDate));
            }

            sb.AppendLine("Footer1Amt\t" + this.Footer1Amt.ToString());
            sb.AppendLine("Footer2Amt\t" + this.Footer2Amt.ToString());
            sb.AppendLine("Footer3Amt\t" + this.Footer3Amt.ToString());

            // Master user-defined fields are fetched for this document type and written in the
            // order returned, each only if the master table has that column.
            UDFColumn[] udfMasterColumns = (new UDFUtil(myDBSetting)).GetUDF(myDocType);


            foreach (UDFColumn c in udfMasterColumns)
            {
                if (masterTable.Columns.Contains(c.FieldName))
                {
                    // Text-like types are wrapped by AddDoubleQuoteString, booleans pass through
                    // TextToBoolean, and dates are empty when DBNull. Decimals and integers use
                    // default formatting, and a field of any other type writes nothing.
                    if (c.Type == UDFType.TEXT || c.Type == UDFType.BIG_TEXT || c.Type == UDFType.SELECTIONLIST || c.Type == UDFType.COMBOBOX)
                        sb.AppendLine(c.FieldName + "\t" + Misc.StringHelper.AddDoubleQuoteString(r[c.FieldName].ToString()));
                    else if (c.Type == UDFType.BOOLEAN)
                        sb.AppendLine(c.FieldName + "\t" + Convert.TextToBoolean(r[c.FieldName]).ToString());
                    else if (c.Type == UDFType.DATE)
                    {
                        string d = "";
                        if (r[c.FieldName] != DBNull.Value)
                        {
                            d = myGeneralSetting.FormatDate(Convert.ToDateTime(r[c.FieldName]));
                        }

                        sb.AppendLine(c.FieldName + "\t" + d);
                    }
                    else if (c.Type == UDFType.DECIMAL)
                        sb.AppendLine(c.FieldName + "\t" + Convert.ToDecimal(r[c.FieldName]));
                    else if (c.Type == UDFType.INTEGER)
                        sb.AppendLine(c.FieldName + "\t" + Convert.ToInt32(r[c.FieldName]));
                }
            }

            // Detail user-defined fields use the document type plus DTL. The same array drives
            // both the header row and every row line, so the extra columns line up.
            UDFColumn[] udfDetailColumns = (new UDFUtil(myDBSetting)).GetUDF(myDocType + "DTL");

            //Header Row
            StringBuilder sb2 = new StringBuilder();

            // Header names are appended in a fixed order, each followed by a tab, and only for
            // columns the detail copy has. GenerateDetailAndPackageDetailRow writes values in
            // exactly this order, so any column added or moved here must change there too.
            if (detailTable.Columns.Contains("ItemCode"))
                sb2.Append("ItemCode\t");
            if (detailTable.Columns.Contains("PackageCode"))
                sb2.Append("PackageCode\t");
            if (detailTable.Columns.Contains("PackageDetailItemCode"))
                sb2.Append("PackageDetailItemCode\t");
            if (detailTable.Columns.Contains("Description"))
                sb2.Append("Description\t");
            if (detailTable.Columns.Contains("UOM"))
                sb2.Append("UOM\t");
            if (detailTable.Columns.Contains("UserUOM"))
                sb2.Append("UserUOM\t");
            if (detailTable.Columns.Contains("BatchNo"))
                sb2.Append("BatchNo\t");
            if (detailTable.Columns.Contains("ProjNo"))
                sb2.Append("ProjNo\t");
            if (detailTable.Columns.Contains("DeptNo"))
                sb2.Append("DeptNo\t");
            if (detailTable.Columns.Contains("Qty"))
                sb2.Append("Qty\t");
            if (detailTable.Columns.Contains("FOCQty"))
                sb2.Append("FOCQty\t");
            if (detailTable.Columns.Contains("UnitPrice"))
                sb2.Append("UnitPrice\t");
            if (detailTable.Columns.Contains("UnitCost"))
                sb2.Append("UnitCost\t");
            if (detailTable.Columns.Contains("Discount"))
                sb2.Append("Discount\t");
            if (detailTable.Columns.Contains("SubTotal"))
                sb2.Append("SubTotal\t");
            if (detailTable.Columns.Contains("LocalTotalCost"))
                sb2.Append("LocalTotalCost\t");
            if (detailTable.Columns.Contains("TaxType"))
                sb2.Append("TaxType\t");
            if (detailTable.Columns.Contains("TaxRate"))
                sb2.Append("TaxRate\t");
            if (detailTable.Columns.Contains("AccNo"))
                sb2.Append("AccNo\t");
            if (detailTable.Columns.Contains("DeliveryDate"))
                sb2.Append("DeliveryDate\t");
            if (detailTable.Columns.Contains("EstimatedDeliveryDate"))
                sb2.Append("EstimatedDeliveryDate\t");
            if (detailTable.Columns.Contains("OurDONo"))
                sb2.Append("OurDONo\t");
            if (detailTable.Columns.Contains("OurDODate"))
                sb2.Append("OurDODate\t");
            if (detailTable.Columns.Contains("Transferable"))
                sb2.Append("Transferable\t");
            if (detailTable.Columns.Contains("YourPONo"))
                sb2.Append("YourPONo\t");
            if (detailTable.Columns.Contains("YourPODate"))
                sb2.Append("YourPODate\t");
            if (detailTable.Columns.Contains("AddToSubTotal"))
                sb2.Append("AddToSubTotal\t");
            if (detailTable.Columns.Contains("PrintOut"))
                sb2.Append("PrintOut\t");
            if (detailTable.Columns.Contains("ForConsignment"))
                sb2.Append("ForConsignment\t");
            if (detailTable.Columns.Contains("Location"))
                sb2.Append("Location\t");
            if (detailTable.Columns.Contains("Numbering"))
                sb2.Append("Numbering\t");
            // FurtherDescription is the last fixed column and has no trailing tab. The row writer
            // also ends it without one, and every user-defined column after it is preceded by a
            // tab.
            if (detailTable.Columns.Contains("FurtherDescription"))
                sb2.Append("FurtherDescription");

            foreach (UDFColumn c in udfDetailColumns)
            {
                // Only user-defined fields present in the detail copy get a header cell.
                if (detailTable.Columns.Contains(c.FieldName))
                {
                    sb2.Append('\t');
                    sb2.Append(c.FieldName);
                }
            }
            // The header row is written as a single line after the master fields, with no blank
            // line between them.
            sb.AppendLine(sb2.ToString());

            // Select with an empty filter returns every detail row, sorted by Seq. Each row is
            // written first, then its package components.
            foreach (DataRow detailRow in detailTable.Select("", "Seq"))
            {
                GenerateDetailAndPackageDetailRow(r, detailRow, sb, udfDetailColumns, false);

                // The filter keeps package detail rows whose ParentDtlKey equals this row's
                // DtlKey, for example ParentDtlKey=12 for detail key 12. These rows are sorted by
                // their own Seq, so components appear directly beneath their parent line.
                foreach (DataRow packageDetailRow in packageDetailTable.Select("ParentDtlKey=" + Convert.ToInt64(detailRow["DtlKey"]), "Seq"))
                {
                    GenerateDetailAndPackageDetailRow(r, packageDetailRow, sb, udfDetailColumns, true);
                }

            }

            return sb.ToString();
        }

        /// <summary>
        /// Builds one tab-separated line for a detail row, or for a package detail row when
        /// isPackageDetail is true, and appends it to strBuilder. masterRow only decides between
        /// sales and purchase price formatting. Each cell is written only when r's own table has
        /// the column, so a package detail table lacking a column yields a shorter line.
        /// </summary>
        private void GenerateDetailAndPackageDetailRow(DataRow masterRow, DataRow r, StringBuilder strBuilder, UDFColumn[] detailUDFCols, bool isPackageDetail)
        {
            string returnData = "";
            // Ordinary rows fill ItemCode and PackageCode, and the extra tab leaves the
            // PackageDetailItemCode cell empty.
            if (!isPackageDetail)
            {
                if (r.Table.Columns.Contains("ItemCode"))
                    returnData += Misc.StringHelper.AddDoubleQuoteString(r["ItemCode"].ToString()) + "\t";
                if (r.Table.Columns.Contains("PackageCode"))
                    returnData += Misc.StringHelper.AddDoubleQuoteString(r["PackageCode"].ToString()) + "\t";
                returnData += "\t";
            }
            else
            {
                // Package detail rows leave the ItemCode and PackageCode cells empty with two
                // tabs, then put their own item code in the PackageDetailItemCode position.
                returnData += "\t\t";
                if (r.Table.Columns.Contains("ItemCode"))
                    returnData += Misc.StringHelper.AddDoubleQuoteString(r["ItemCode"].ToString()) + "\t";

            }
            if (r.Table.Columns.Contains("Description"))
                returnData += Misc.StringHelper.AddDoubleQuoteString(r["Description"].ToString()) + "\t";
            if (r.Table.Columns.Contains("UOM"))
                returnData += Misc.StringHelper.AddDoubleQuoteString(r["UOM"].ToString()) + "\t";
            if (r.Table.Columns.Contains("UserUOM"))
                returnData += Misc.StringHelper.AddDoubleQuoteString(r["UserUOM"].ToString()) + "\t";
            if (r.Table.Columns.Contains("BatchNo"))
                returnData += Misc.StringHelper.AddDoubleQuoteString(r["BatchNo"].ToString()) + "\t";
            if (r.Table.Columns.Contains("ProjNo"))
                returnData += Misc.StringHelper.AddDoubleQuoteString(r["ProjNo"].ToString()) + "\t";
            if (r.Table.Columns.Contains("DeptNo"))
                returnData += Misc.StringHelper.AddDoubleQuoteString(r["DeptNo"].ToString()) + "\t";
            // Qty and FOCQty use the decimal setting's quantity format; DBNull handling depends on
            // Convert.ToDecimal.
            if (r.Table.Columns.Contains("Qty"))
            {
                decimal qty = Convert.ToDecimal(r["Qty"]);
                returnData += myDecimalSetting.FormatQuantity(qty) + "\t";
            }
            if (r.Table.Columns.Contains("FOCQty"))
            {
                decimal qty = Convert.ToDecimal(r["FOCQty"]);
                returnData += myDecimalSetting.FormatQuantity(qty) + "\t";

            }
            // A master table with a DebtorCode column selects the sales price format; any other
            // master table uses the purchase price format.
            if (r.Table.Columns.Contains("UnitPrice"))
            {
                decimal unitPrice = Convert.ToDecimal(r["UnitPrice"]);
                if (masterRow.Table.Columns.Contains("DebtorCode"))
                {
                    returnData += myDecimalSetting.FormatSalesPrice(unitPrice) + "\t";
                }
                else
                {
                    returnData += myDecimalSetting.FormatPurchasePrice(unitPrice) + "\t";
                }

            }
            // UnitCost and LocalTotalCost both use the cost format, so they show the same
            // precision.
            if (r.Table.Columns.Contains("UnitCost"))
            {
                decimal unitPrice = Convert.ToDecimal(r["UnitCost"]);
                returnData += myDecimalSetting.FormatCost(unitPrice) + "\t";

            }
            if (r.Table.Columns.Contains("Discount"))
                returnData += Misc.StringHelper.AddDoubleQuoteString(r["Discount"].ToString()) + "\t";
            // SubTotal uses the currency format, while Discount is written as quoted text without
            // numeric formatting.
            if (r.Table.Columns.Contains("SubTotal"))
            {
                decimal subTotal = Convert.ToDecimal(r["SubTotal"]);
                returnData += myDecimalSetting.FormatCurrency(subTotal) + "\t";
            }
            if (r.Table.Columns.Contains("LocalTotalCost"))
            {
                decimal localTotalCost = Convert.ToDecimal(r["LocalTotalCost"]);
                returnData += myDecimalSetting.FormatCost(localTotalCost) + "\t";
            }
            if (r.Table.Columns.Contains("TaxType"))
                returnData += Misc.StringHelper.AddDoubleQuoteString(r["TaxType"].ToString()) + "\t";
            // TaxRate uses the percent format of the decimal setting.
            if (r.Table.Columns.Contains("TaxRate"))
            {
                decimal taxRate = Convert.ToDecimal(r["TaxRate"]);
                returnData += myDecimalSetting.FormatPercent(taxRate) + "\t";
            }
            if (r.Table.Columns.Contains("AccNo"))
                returnData += Misc.StringHelper.AddDoubleQuoteString(r["AccNo"].ToString()) + "\t";
            // DeliveryDate, OurDODate and YourPODate all follow one rule: an empty cell when
            // DBNull, otherwise the general setting's date format.
            if (r.Table.Columns.Contains("DeliveryDate"))
            {
                string d = "";
                if (r["DeliveryDate"] != DBNull.Value)
                {
                    d = myGeneralSetting.FormatDate(Convert.ToDateTime(r["DeliveryDate"]));
                }
                returnData += d + "\t";
            }
            if (r.Table.Columns.Contains("EstimatedDeliveryDate"))
                returnData += Misc.StringHelper.AddDoubleQuoteString(r["EstimatedDeliveryDate"].ToString()) + "\t";
            if (r.Table.Columns.Contains("OurDONo"))
                returnData += Misc.StringHelper.AddDoubleQuoteString(r["OurDONo"].ToString()) + "\t";

            if (r.Table.Columns.Contains("OurDODate"))
            {
                string d = "";
                if (r["OurDODate"] != DBNull.Value)
                {
                    d = myGeneralSetting.FormatDate(Convert.ToDateTime(r["OurDODate"]));
                }
                returnData += d + "\t";
            }
            // Transferable, AddToSubTotal, PrintOut and ForConsignment pass through TextToBoolean
            // before being written.
            if (r.Table.Columns.Contains("Transferable"))
                returnData += Convert.TextToBoolean(r["Transferable"]).ToString() + "\t";
            if (r.Table.Columns.Contains("YourPONo"))
                returnData += Misc.StringHelper.AddDoubleQuoteString(r["YourPONo"].ToString()) + "\t";
            if (r.Table.Columns.Contains("YourPODate"))
            {
                string d = "";
                if (r["YourPODate"] != DBNull.Value)
                {
                    d = myGeneralSetting.FormatDate(Convert.ToDateTime(r["YourPODate"]));
                }
                returnData += d + "\t";
            }
            if (r.Table.Columns.Contains("AddToSubTotal"))
                returnData += Convert.TextToBoolean(r["AddToSubTotal"]).ToString() + "\t";
            if (r.Table.Columns.Contains("PrintOut"))
                returnData += Convert.TextToBoolean(r["PrintOut"]).ToString() + "\t";
            if (r.Table.Columns.Contains("ForConsignment"))
                returnData += Convert.TextToBoolean(r["ForConsignment"]).ToString() + "\t";
            if (r.Table.Columns.Contains("Location"))
                returnData += Misc.StringHelper.AddDoubleQuoteString(r["Location"].ToString()) + "\t";
            if (r.Table.Columns.Contains("Numbering"))
                returnData += Misc.StringHelper.AddDoubleQuoteString(r["Numbering"].ToString()) + "\t";
            // Trailing NUL characters are removed before quoting. For example, for abc followed by
            // two NULs, pos starts at 5 and drops to 3, leaving abc; a value of only NULs becomes
            // empty.
            if (r.Table.Columns.Contains("FurtherDescription"))
            {
                string info = r["FurtherDescription"].ToString();
                int pos = info.Length;
                while (pos > 0 && info[pos - 1] == '\0')// -1 means eliminate last value for substirng function
                {
                    pos--;
                }
                info = info.Substring(0, pos);
                returnData += Misc.StringHelper.AddDoubleQuoteString(info);
            }

            // Each detail user-defined value is preceded by a tab, matching the header, and
            // follows the same per-type rules as the master fields. MULTI_TEXT is the extra type
            // handled here.
            foreach (UDFColumn c in detailUDFCols)
            {
                if (r.Table.Columns.Contains(c.FieldName))
                {
                    if (c.Type == UDFType.TEXT || c.Type == UDFType.BIG_TEXT || c.Type == UDFType.SELECTIONLIST || c.Type == UDFType.COMBOBOX)
                        returnData += "\t" + Misc.StringHelper.AddDoubleQuoteString(r[c.FieldName].ToString());
                    else if (c.Type == UDFType.MULTI_TEXT)
                    {
                        // MULTI_TEXT values get the same trailing NUL trimming as
                        // FurtherDescription before quoting.
                        string info = r[c.FieldName].ToString();
                        int pos = info.Length;
                        while (pos > 0 && info[pos - 1] == '\0')// -1 means eliminate last value for substirng function
                        {
                            pos--;
                        }
                        info = info.Substring(0, pos);
                        returnData += "\t" + Misc.StringHelper.AddDoubleQuoteString(info);
                    }
                    else if (c.Type == UDFType.BOOLEAN)
                        returnData += "\t" + Convert.TextToBoolean(r[c.FieldName]).ToString();
                    else if (c.Type == UDFType.DATE)
                    {
                        string d = "";
                        if (r[c.FieldName] != DBNull.Value)
                        {
                            d = myGeneralSetting.FormatDate(Convert.ToDateTime(r[c.FieldName]));
                        }
                        returnData += "\t" + d;
                    }
                    else if (c.Type == UDFType.DECIMAL)
                        returnData += "\t" + Convert.ToDecimal(r[c.FieldName]);
                    else if (c.Type == UDFType.INTEGER)
                        returnData += "\t" + Convert.ToInt32(r[c.FieldName]);
                }
            }

            // AppendLine ends the row; returnData carries no trailing tab after FurtherDescription
            // or the last user-defined value.
            strBuilder.AppendLine(returnData);
        }

        /// <summary>
        /// Loads the codes of active tax types, sorted by TaxType. When the detail table has a
        /// SupplyPurchase column, every active type is returned. Otherwise a master table with
        /// DebtorCode gets only types marked S, and any other master table gets only types marked
        /// P.
        /// </summary>
        private DataTable GetActiveTaxTypeTable()
        {
            DataTable dtTaxType;

            if (mydtDetail.Columns.Contains("SupplyPurchase"))
            {
                dtTaxType = myDBSetting.GetDataTable("SELECT TaxType FROM TaxType WHERE IsActive='T' ORDER BY TaxType", true);

            }
            else if (mydtMaster.Columns.Contains("DebtorCode"))
            {
                dtTaxType = myDBSetting.GetDataTable("SELECT TaxType FROM TaxType WHERE IsActive='T' AND SupplyPurchase='S' ORDER BY TaxType", true);
            }
            else
            {
                dtTaxType = myDBSetting.GetDataTable("SELECT TaxType FROM TaxType WHERE IsActive='T' AND SupplyPurchase='P' ORDER BY TaxType", true);
            }

            // Makes Select and Find comparisons on the returned table ignore case, so a tax type
            // written in different letter case still matches.
            dtTaxType.CaseSensitive = false;
            return dtTaxType;
        }

        /// <summary>
        /// Counterpart of ExportAsXml: parses the XML text into a new DataSet and passes it, with
        /// the wholeDocument flag, to ImportFromDataSet.
        /// </summary>
        public void ImportFromXml(string xmlString, bool wholeDocument)
        {
            DataSet ds = new DataSet();
            StringReader sr = new StringReader(xmlString);
            try
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                // Prohibit makes the reader throw an XmlException when the text contains a DTD,
                // and a null XmlResolver stops it from fetching any external resource.
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                using (XmlReader xr = XmlReader.Create(sr, settings))
                {
                    // ReadXml uses an inline schema when present, as ExportAsXml writes one, to
                    // create typed tables; without a schema it infers the structure from the data.
                    ds.ReadXml(xr);
                }

                // Any parse error is thrown before this call, so malformed XML imports nothing.
                ImportFromDataSet(ds, wholeDocument);

            }
            finally
            {
                // The finally block disposes the reader and the DataSet even when parsing or the
                // import throws.
                sr.Dispose();
                ds.Dispose();
            }
        }

        #endregion
    }
}

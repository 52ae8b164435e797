/*
 * Writes GST input and output tax lines from the form's data set into a new Excel workbook and
 * saves it to a given path. The PurchaseLines and SupplierLines tables are sorted and copied. Up
 * to three bordered tables are then laid out one after another on the first worksheet: input tax
 * lines other than TX-RE, the TX-RE input tax lines, and the output tax lines. Each table ends
 * with a ROUND(SUM) total of column K. One running row counter carries the layout from block to
 * block, so a section with no rows leaves no gap. A declaration paragraph and signature lines
 * always close the sheet before it is saved.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Localization;
using System.Drawing;
using Convert = CYDETOR.Data.Convert;
using DevExpress.Spreadsheet;


namespace CYDETOR.TelroNex.GSTProcessor
{
    public partial class FormGSTProcessor : DevExpress.XtraEditors.XtraForm
    {
     
        /// <summary>
        /// The only argument is pathExcel. Everything else comes from form state: the flags
        /// myIsPartialExemption, myIsDeminimis, myIncludeZeroInputTax, myIncludeBLTax and
        /// myIncludeZeroOutputTax, the two date editors, the company name box and myEntity. Every
        /// block writes at rows taken from rowCount and then advances it, so a block cannot be
        /// moved without moving its rowCount steps too.
        /// </summary>
        private void SaveAsGSTAttachment2Excel(string pathExcel)
		{
            // This runs before any table is read, so anything it changes in myDataSet shows up in
            // the sheet.
            this.CalcGSTReturnValue();
              
            // Setting Sort on DefaultView changes the table's shared default view, which stays
            // sorted after this method returns. ToTable then copies the rows in that order, so the
            // loops below number lines by invoice date, invoice number, SourceKey and Seq.
            DataView dv = myDataSet.Tables["PurchaseLines"].DefaultView;
            dv.Sort = "InvoiceDate, InvoiceNo, SourceKey, Seq ASC";
            DataTable dtPurchaseLines = dv.ToTable();

            // The supply table gets the same ordering. dv can be reused because only the copied
            // table is kept.
            dv = myDataSet.Tables["SupplierLines"].DefaultView;
            dv.Sort = "InvoiceDate, InvoiceNo, SourceKey, Seq ASC";
            DataTable dtSupplierLines = dv.ToTable();

            // A new workbook has one worksheet, and only that sheet is filled below. The Normal
            // style font becomes the default for every cell written.
            Workbook wb = new Workbook();            
            wb.Styles["Normal"].Font.Name = "Calibri";
            wb.Styles["Normal"].Font.Size = 12;
            // With the invariant culture, the comma is the argument separator when the
            // ROUND(SUM(...),2) formulas below are parsed, whatever the machine's regional
            // settings are.
            wb.Options.Culture = System.Globalization.CultureInfo.InvariantCulture;

            Worksheet worksheet = wb.Worksheets[0];
            DevExpress.Spreadsheet.Range range;
            // rowCount is the 1-based sheet row of the current write. The title lands in row 1 and
            // the heading, after the +2 step, in row 3.
            int rowCount = 1;
            worksheet.ActiveView.Zoom = 72;
            worksheet.Cells[string.Format("L{0}", rowCount)].Value = "LAMPIRAN 2";
            rowCount += 2;

            range = worksheet.Cells[string.Format("B{0}", rowCount)];
            range.Value = "JADUAL/ RINGKASAN MAKLUMAT PERMOHONAN PEMBAYARAN BALIK KREDIT CUKAI INPUT:"; 
            // The heading text sits in B and is merged across to L so it spans the table width.
            range = worksheet.Range[string.Format("B{0}:L{0}", rowCount)];
            worksheet.MergeCells(range);

            ArrayList arr = new ArrayList();
            range = worksheet.Range[string.Format("A{0}:L{0}", rowCount)];
            // Setting a width on the one-row A:L range sets the widths of columns A to L. A (line
            // number) and J (rate) are then narrowed to 5 characters.
            range.ColumnWidthInCharacters = 25;            
            range[0].ColumnWidthInCharacters = 5;
            range[9].ColumnWidthInCharacters = 5;

  
            DevExpress.Spreadsheet.Range rangeHeader, rangeData, rangerSignAt;          
            // This filter is only used to count the input tax lines for the first section. The
            // loop below repeats each test in code to pick the rows it writes. TX-RE lines are
            // always left out here because they get a section of their own.
            string filterExpression = "TaxCode Not IN ('TX-RE')";
            // TX-ES lines stay only when both the partial exemption and de minimis flags are true.
            // If either flag is false, they are excluded.
            if (!(myIsPartialExemption && myIsDeminimis))
            {
                if (filterExpression.Length > 0) filterExpression += " AND ";
                filterExpression += "TaxCode <> 'TX-ES'";
            }
            // The TaxRate test is added only when the column exists, because naming an unknown
            // column in a Select filter throws.
            if (!myIncludeZeroInputTax && dtPurchaseLines.Columns.Contains("TaxRate"))
            {
                if (filterExpression.Length > 0) filterExpression += " AND ";
                filterExpression += "TaxRate <> 0";
            }
            // Clearing myIncludeBLTax drops both the BL and TX-NC codes. With every flag false,
            // the filter reads TaxCode Not IN ('TX-RE') AND TaxCode <> 'TX-ES' AND TaxRate <> 0
            // AND TaxCode Not IN ('BL', 'TX-NC').
            if (!myIncludeBLTax)
            {
                if (filterExpression.Length > 0) filterExpression += " AND ";
                filterExpression += "TaxCode Not IN ('BL', 'TX-NC')";
            }

            // _dr decides whether this section appears at all and supplies the row count for its
            // total formula.
            DataRow[] _dr = dtPurchaseLines.Select(filterExpression);
            if (_dr.Length>0){
                // The +2 leaves a blank row before the section title. When this is the first
                // section, the title lands in row 5.
                rowCount += 2;
                worksheet.Cells[string.Format("A{0}", rowCount)].Value = "BAHAGIAN A: MAKLUMAT CUKAI INPUT";
                range = worksheet.Range[string.Format("A{0}:L{0}", rowCount)];
                worksheet.MergeCells(range);
               
                // Each entry is a header label plus the unit shown under it, and the 12 entries
                // map in order to columns A to L.
                arr = new System.Collections.ArrayList();
                arr.Add(new string[] { "Bil", "" });
                arr.Add(new string[] { "Nama pembekal", "" });
                arr.Add(new string[] { "No. GST pembekal", "" });
                arr.Add(new string[] { "Tarikh invois / nota debit & nota kredit", "" });
                arr.Add(new string[] { "Nombor invois / nota debit & nota kredit", "" });
                arr.Add(new string[] { "Nombor K1 / K2 / K9 (jika berkaitan)", "" });
                arr.Add(new string[] { "Diskripsi barangan / perkhidmatan", "" });
                arr.Add(new string[] { "Amaun invois", "RM" });
                arr.Add(new string[] { "Amaun Pelarasan (Sediakan lampiran)", "RM" });
                arr.Add(new string[] { "Kadar dan Amaun bayaran CBP telah dibayar", "%" });
                // The empty label at index 10 falls inside the merged J:K header. The rate heading
                // written to J therefore spans both the % column J and the RM column K.
                arr.Add(new string[] { "", "RM" });
                arr.Add(new string[] { "Tempoh bercukai pembayaran CBP", "Bulan" });

                rowCount++;
                rangeHeader = worksheet.Range[string.Format("A{0}:L{0}", rowCount)];
                // A merged cell shows the value of its top-left cell, so J's label is what the J:K
                // header displays.
                range = worksheet.Range[string.Format("J{0}:K{0}", rowCount)];
                worksheet.MergeCells(range);
                                
                // The merged header gets an outer box here, and the loop below then boxes each
                // column cell again.
                range.Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);

                rowCount++;
                // The row after the headers holds the units, written by the same loop.
                rangeData = worksheet.Range[string.Format("A{0}:L{0}", rowCount)];
                
                // In both rows index i addresses column A+i. Header and unit cells are all
                // wrapped, centered and boxed.
                for (int i = 0; i < arr.Count; i++)
                {
                    string[] _arr = (string[])arr[i];
                    rangeHeader[i].Value = _arr[0];
                    rangeHeader[i].Alignment.WrapText = true;
                    rangeHeader[i].Alignment.Horizontal = DevExpress.Spreadsheet.HorizontalAlignment.Center;
                    rangeHeader[i].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);
                    rangeData[i].Value = _arr[1];
                    rangeData[i].Alignment.WrapText = true;
                    rangeData[i].Alignment.Horizontal = DevExpress.Spreadsheet.HorizontalAlignment.Center;
                    rangeData[i].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);
                }

                // num is the running line number written in column A. It counts only rows that
                // pass the skip tests.
                int num = 0;
                // rowCountFormula is the first data row, one below the units row. With the title
                // at 5, headers at 6 and units at 7, data starts at row 8.
                int rowCountFormula = rowCount + 1;                
                // The start date contributes only its month; the end date contributes month and
                // year, in English abbreviations because of the invariant culture. A January to
                // March range gives "Jan - Mar" followed by the year, and a range crossing a year
                // shows only the end year.
                string sPeriod = dateEditFrom.Time.Date.ToString("MMM", System.Globalization.CultureInfo.InvariantCulture) + " - "+ dateEditTo.Time.Date.ToString("MMM yyyy", System.Globalization.CultureInfo.InvariantCulture);                
                foreach (DataRow dr in dtPurchaseLines.Rows)
                {
                    // These four skips repeat the filter built above. They must stay in step with
                    // it, because the total formula's range is sized from _dr.Length, not from
                    // num.
                    if (dr["TaxCode"].ToString() == "TX-RE") continue;
                    if (!(myIsPartialExemption && myIsDeminimis) && dr["TaxCode"].ToString() == "TX-ES") continue;
                    if (!myIncludeZeroInputTax && dr.Table.Columns.Contains("TaxRate") && Convert.ToDecimal(dr["TaxRate"]) == 0) continue;
                    if (!myIncludeBLTax && ( dr["TaxCode"].ToString() == "BL" || dr["TaxCode"].ToString() == "TX-NC"))  continue;

                    // Each written line takes the next row, and its whole A:L span is wrapped and
                    // centered before single cells are filled.
                    rowCount++;
                    rangeData = worksheet.Range[string.Format("A{0}:L{0}", rowCount)];                    
                    rangeData.Alignment.WrapText = true;
                    rangeData.Alignment.Horizontal = DevExpress.Spreadsheet.HorizontalAlignment.Center;
 
                    num += 1;
                    // Purchase lines show DocDate, not InvoiceDate. DocDate, SupplierName,
                    // InvoiceNo, PermitNo, ProductDescription and both MYR value columns are read
                    // without a Contains check, so the table must have them. Only SupplierGSTID
                    // and TaxRate are optional.
                    DateTime _docDate = Convert.ToDateTime(dr["DocDate"]);

                    decimal _baseAmount, _amount;
                    _baseAmount = Convert.ToDecimal(dr["PurchaseValueMYR"]);
                    _amount = Convert.ToDecimal(dr["GSTValueMYR"]);

                    rangeData[0].Value = num;
                    rangeData[0].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);
                    rangeData[1].Value = dr["SupplierName"].ToString();
                    rangeData[1].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);
                    rangeData[2].Value = (dr.Table.Columns.Contains("SupplierGSTID")) ? dr["SupplierGSTID"].ToString() : string.Empty;
                    rangeData[2].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);
                    // The DateTime is stored as a date value, not as text.
                    rangeData[3].Value = _docDate; 
                    rangeData[3].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);
                    rangeData[4].Value = dr["InvoiceNo"].ToString();
                    rangeData[4].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);
                    rangeData[5].Value = dr["PermitNo"].ToString();
                    rangeData[5].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);
                    rangeData[6].Value = dr["ProductDescription"].ToString();
                    rangeData[6].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);
                    // Amounts are rounded to two places as decimals and then cast to double for
                    // the cell. Math.Round uses banker's rounding here, so 1234.565 is stored as
                    // 1234.56 and 1234.575 as 1234.58.
                    rangeData[7].Value = (double)Math.Round(_baseAmount, 2);
                    rangeData[7].NumberFormat = "#,##0.00";
                    rangeData[7].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);
                    rangeData[8].Value = string.Empty;
                    rangeData[7].NumberFormat = "#,##0.00";
                    rangeData[8].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);
                    // Without a TaxRate column, J stays blank but still gets its border. A rate of
                    // 6 is stored as the plain number 6 under the % unit.
                    if (dr.Table.Columns.Contains("TaxRate"))
                    {
                        rangeData[9].Value = (double)Math.Round(Convert.ToDecimal(dr["TaxRate"]), 2);
                    }
                    rangeData[9].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);
                    rangeData[10].Value = (double)Math.Round(_amount, 2);
                    rangeData[10].NumberFormat = "#,##0.00";
                    rangeData[10].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);
                    // Column L gets the same period text on every line.
                    rangeData[11].Value = sPeriod;
                    rangeData[11].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);
                }

                rowCount++;                
                rangeData = worksheet.Cells[string.Format("I{0}", rowCount)];
                rangeData.Value = "JUMLAH ";
                rangeData = worksheet.Cells[string.Format("J{0}", rowCount)];
                rangeData.Value = "RM ";                
                rangeData = worksheet.Cells[string.Format("K{0}", rowCount)];
                // The SUM starts at the first data row and covers _dr.Length rows. Three lines
                // starting at row 8 give =ROUND(SUM(K8:K10),2) in row 11. It spans exactly the
                // written lines only while _dr.Length equals the number of rows the loop writes.
                rangeData.Formula = string.Format("=ROUND(SUM(K{0}:K{1}),2)", rowCountFormula, rowCountFormula + _dr.Length - 1);
                rangeData.Alignment.Horizontal = DevExpress.Spreadsheet.HorizontalAlignment.Center;
                rangeData.NumberFormat = "#,##0.00";
                               
            }

            // This section lists only the TX-RE input lines that the first section always skips,
            // and it reuses _dr for its own count.
            filterExpression = "TaxCode IN ('TX-RE')";
            _dr = dtPurchaseLines.Select(filterExpression);
            if (_dr.Length > 0)
            {
                // The section starts two rows below the previous total row, or at row 5 if the
                // first section was skipped.
                rowCount += 2;
                worksheet.Cells[string.Format("A{0}", rowCount)].Value = "MAKLUMAT CUKAI INPUT BAKI";
                range = worksheet.Range[string.Format("A{0}:L{0}", rowCount)];
                worksheet.MergeCells(range);

                // The header labels and units match the first section, so the two tables line up
                // column for column.
                arr = new System.Collections.ArrayList();
                arr.Add(new string[] { "Bil", "" });
                arr.Add(new string[] { "Nama pembekal", "" });
                arr.Add(new string[] { "No. GST pembekal", "" });
                arr.Add(new string[] { "Tarikh invois / nota debit & nota kredit", "" });
                arr.Add(new string[] { "Nombor invois / nota debit & nota kredit", "" });
                arr.Add(new string[] { "Nombor K1 / K2 / K9 (jika berkaitan)", "" });
                arr.Add(new string[] { "Diskripsi barangan / perkhidmatan", "" });
                arr.Add(new string[] { "Amaun invois", "RM" });
                arr.Add(new string[] { "Amaun Pelarasan (Sediakan lampiran)", "RM" });
                arr.Add(new string[] { "Kadar dan Amaun bayaran CBP telah dibayar", "%" });
                arr.Add(new string[] { "", "RM" });
                arr.Add(new string[] { "Tempoh bercukai pembayaran CBP", "Bulan" });

                rowCount++;
                rangeHeader = worksheet.Range[string.Format("A{0}:L{0}", rowCount)];
                range = worksheet.Range[string.Format("J{0}:K{0}", rowCount)];
                worksheet.MergeCells(range);

                range.Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);

                rowCount++;
                rangeData = worksheet.Range[string.Format("A{0}:L{0}", rowCount)];

                for (int i = 0; i < arr.Count; i++)
                {
                    string[] _arr = (string[])arr[i];
                    rangeHeader[i].Value = _arr[0];
                    rangeHeader[i].Alignment.WrapText = true;
                    rangeHeader[i].Alignment.Horizontal = DevExpress.Spreadsheet.HorizontalAlignment.Center;
                    rangeHeader[i].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);
                    rangeData[i].Value = _arr[1];
                    rangeData[i].Alignment.WrapText = true;
                    rangeData[i].Alignment.Horizontal = DevExpress.Spreadsheet.HorizontalAlignment.Center;
                    rangeData[i].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);
                }

                // The counters and the period are rebuilt per section. Line numbers restart at 1
                // and the SUM range starts at this section's first data row.
                int num = 0;
                int rowCountFormula = rowCount + 1;
                string sPeriod = dateEditFrom.Time.Date.ToString("MMM", System.Globalization.CultureInfo.InvariantCulture) + " - " + dateEditTo.Time.Date.ToString("MMM yyyy", System.Globalization.CultureInfo.InvariantCulture);
                foreach (DataRow dr in dtPurchaseLines.Rows)
                {
                    // The only test is the tax code, which mirrors the IN ('TX-RE') filter. The
                    // zero-rate, BL and TX-ES flags do not apply to this section.
                    if (dr["TaxCode"].ToString() != "TX-RE") continue;
                  

                    rowCount++;
                    rangeData = worksheet.Range[string.Format("A{0}:L{0}", rowCount)];
                    rangeData.Alignment.WrapText = true;
                    rangeData.Alignment.Horizontal = DevExpress.Spreadsheet.HorizontalAlignment.Center;

                    num += 1;
                    DateTime _docDate = Convert.ToDateTime(dr["DocDate"]);

                    decimal _baseAmount, _amount;
                    _baseAmount = Convert.ToDecimal(dr["PurchaseValueMYR"]);
                    _amount = Convert.ToDecimal(dr["GSTValueMYR"]);

                    // Cell writes match the first section column for column.
                    rangeData[0].Value = num;
                    rangeData[0].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);
                    rangeData[1].Value = dr["SupplierName"].ToString();
                    rangeData[1].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);
                    rangeData[2].Value = (dr.Table.Columns.Contains("SupplierGSTID")) ? dr["SupplierGSTID"].ToString() : string.Empty;
                    rangeData[2].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);
                    rangeData[3].Value = _docDate;
                    rangeData[3].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);
                    rangeData[4].Value = dr["InvoiceNo"].ToString();
                    rangeData[4].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);
                    rangeData[5].Value = dr["PermitNo"].ToString();
                    rangeData[5].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);
                    rangeData[6].Value = dr["ProductDescription"].ToString();
                    rangeData[6].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);
                    rangeData[7].Value = (double)Math.Round(_baseAmount, 2);
                    rangeData[7].NumberFormat = "#,##0.00";
                    rangeData[7].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);
                    rangeData[8].Value = string.Empty;
                    rangeData[7].NumberFormat = "#,##0.00";
                    rangeData[8].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);
                    if (dr.Table.Columns.Contains("TaxRate"))
                    {
                        rangeData[9].Value = (double)Math.Round(Convert.ToDecimal(dr["TaxRate"]), 2);
                    }
                    rangeData[9].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);
                    rangeData[10].Value = (double)Math.Round(_amount, 2);
                    rangeData[10].NumberFormat = "#,##0.00";
                    rangeData[10].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);
                    rangeData[11].Value = sPeriod;
                    rangeData[11].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);
                }

                rowCount++;
                rangeData = worksheet.Cells[string.Format("I{0}", rowCount)];
                rangeData.Value = "JUMLAH ";
                rangeData = worksheet.Cells[string.Format("J{0}", rowCount)];
                rangeData.Value = "RM ";
                rangeData = worksheet.Cells[string.Format("K{0}", rowCount)];
                // The range is sized by this section's _dr.Length, the count of TX-RE rows.
                rangeData.Formula = string.Format("=ROUND(SUM(K{0}:K{1}),2)", rowCountFormula, rowCountFormula + _dr.Length - 1);
                rangeData.Alignment.Horizontal = DevExpress.Spreadsheet.HorizontalAlignment.Center;
                rangeData.NumberFormat = "#,##0.00";

            }

            

            // An empty filter makes Select return every row, so all supply lines count unless
            // zero-rated ones are excluded.
            string filterExpression2 =string.Empty;            
            // As with input tax, the TaxRate test is added only if the column exists.
            if (!myIncludeZeroOutputTax && dtSupplierLines.Columns.Contains("TaxRate"))
            {                
                filterExpression2 = "TaxRate <> 0";
            }
            
            DataRow[] _drs = dtSupplierLines.Select(filterExpression2);
            // The output section appears only when at least one supply line remains after the
            // filter.
            if (_drs.Length > 0)
            {
                rowCount += 2;
                worksheet.Cells[string.Format("A{0}", rowCount)].Value = "BAHAGIAN B MAKLUMAT CUKAI OUTPUT";
                range = worksheet.Range[string.Format("A{0}:L{0}", rowCount)];
                worksheet.MergeCells(range);

                // The empty labels at indexes 2 and 4 sit inside the merged B:C and D:E cells, so
                // the invoice number and invoice date headings each span two columns.
                arr = new System.Collections.ArrayList();
                arr.Add(new string[] { "Bil", "" });
                arr.Add(new string[] { "No invois Jualan", "" });
                arr.Add(new string[] { "", "" });
                arr.Add(new string[] { "Tarikh invois", "" });
                arr.Add(new string[] { "", "" });
                arr.Add(new string[] { "Nombor K2 (jika berkaitan)", "" });
                arr.Add(new string[] { "Diskripsi barangan perkhimatan", "" });
                arr.Add(new string[] { "Amaun invois", "RM" });
                arr.Add(new string[] { "Amaun Pelarasan (Sediakan lampiran)", "RM" });
                arr.Add(new string[] { "Kadar dan Amaun CBP dikenakan", "%" });
                arr.Add(new string[] { "", "RM" });
                arr.Add(new string[] { "Tempoh bercukai pembayaran CBP", "Bulan" });


                // The header row merges B:C, D:E and J:K, and each merged cell shows the text of
                // its left cell.
                rowCount++;
                rangeHeader = worksheet.Range[string.Format("A{0}:L{0}", rowCount)];
                range = worksheet.Range[string.Format("B{0}:C{0}", rowCount)];
                worksheet.MergeCells(range);
                
                range.Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);
                range = worksheet.Range[string.Format("D{0}:E{0}", rowCount)];
                worksheet.MergeCells(range);
                range.Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);
                range = worksheet.Range[string.Format("J{0}:K{0}", rowCount)];
                worksheet.MergeCells(range);
                range.Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);


                // The units row merges B:C and D:E but not J:K, so % and RM stay in separate
                // cells.
                rowCount++;
                rangeData = worksheet.Range[string.Format("A{0}:L{0}", rowCount)];                
                range = worksheet.Range[string.Format("B{0}:C{0}", rowCount)];
                worksheet.MergeCells(range);
                range.Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);
                range = worksheet.Range[string.Format("D{0}:E{0}", rowCount)];
                worksheet.MergeCells(range);
                range.Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);


                // The empty strings at indexes 2 and 4 land in the right halves of the merged
                // cells.
                for (int i = 0; i < arr.Count; i++)
                {
                    string[] _arr = (string[])arr[i];
                    rangeHeader[i].Value = _arr[0];
                    rangeHeader[i].Alignment.WrapText = true;
                    rangeHeader[i].Alignment.Horizontal = DevExpress.Spreadsheet.HorizontalAlignment.Center;
                    rangeHeader[i].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);
                    rangeData[i].Value = _arr[1];
                    rangeData[i].Alignment.WrapText = true;
                    rangeData[i].Alignment.Horizontal = DevExpress.Spreadsheet.HorizontalAlignment.Center;
                    rangeData[i].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);
                }

                int num = 0;
                int rowCountFormula = rowCount + 1;
                string sPeriod = dateEditFrom.Time.Date.ToString("MMM", System.Globalization.CultureInfo.InvariantCulture) + " - " + dateEditTo.Time.Date.ToString("MMM yyyy", System.Globalization.CultureInfo.InvariantCulture);
                // Supply lines are numbered in sorted order, and their dates come from
                // InvoiceDate.
                foreach (DataRow dr in dtSupplierLines.Rows)
                {           
                    // This test mirrors filterExpression2 and must stay in step with it for the
                    // SUM range below.
                    if (!myIncludeZeroOutputTax && dr.Table.Columns.Contains("TaxRate") && Convert.ToDecimal(dr["TaxRate"]) == 0) continue;

                    rowCount++;
                    rangeData = worksheet.Range[string.Format("A{0}:L{0}", rowCount)];
                    rangeData.Alignment.WrapText = true;
                    rangeData.Alignment.Horizontal = DevExpress.Spreadsheet.HorizontalAlignment.Center;

                    num += 1;
                    DateTime _docDate = Convert.ToDateTime(dr["InvoiceDate"]);

                    decimal _baseAmount, _amount;
                    _baseAmount = Convert.ToDecimal(dr["SupplyValueMYR"]);
                    _amount = Convert.ToDecimal(dr["GSTValueMYR"]);

                    rangeData[0].Value = num;
                    rangeData[0].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);
                    // The invoice number goes in B, which is merged with C on each data row. The
                    // border is drawn on the merged range rather than on B alone.
                    rangeData[1].Value = dr["InvoiceNo"].ToString();
                    range = worksheet.Range[string.Format("B{0}:C{0}", rowCount)];
                    worksheet.MergeCells(range);
                    range.Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);
                    rangeData[3].Value = _docDate;
                    // The date in D is merged with E the same way.
                    range = worksheet.Range[string.Format("D{0}:E{0}", rowCount)];
                    worksheet.MergeCells(range);
                    range.Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);
                    // PermitNo is optional in the supply table, unlike in the purchase table.
                    rangeData[5].Value =  (dr.Table.Columns.Contains("PermitNo"))? dr["PermitNo"].ToString():string.Empty;
                    rangeData[5].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);
                    rangeData[6].Value = dr["ProductDescription"].ToString();
                    rangeData[6].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);
                    rangeData[7].Value = (double)Math.Round(_baseAmount, 2);
                    rangeData[7].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);
                    rangeData[7].NumberFormat = "#,##0.00";                                     
                    rangeData[8].Value = string.Empty;
                    rangeData[8].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);
                    rangeData[8].NumberFormat = "#,##0.00";
                    
                    if (dr.Table.Columns.Contains("TaxRate"))
                    {
                        rangeData[9].Value = (double)Math.Round(Convert.ToDecimal(dr["TaxRate"]), 2);
                    }
                    rangeData[9].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);
                    rangeData[10].Value = (double)Math.Round(_amount, 2);
                    rangeData[10].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);
                    rangeData[10].NumberFormat = "#,##0.00";
                    rangeData[11].Value = sPeriod;
                    rangeData[11].Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Medium);
                   
                }

                rowCount++;
                rangeData = worksheet.Cells[string.Format("I{0}", rowCount)];
                rangeData.Value = "JUMLAH ";
                rangeData = worksheet.Cells[string.Format("J{0}", rowCount)];
                rangeData.Value = "RM ";                
                rangeData = worksheet.Cells[string.Format("K{0}", rowCount)];
                // The range uses _drs.Length. Two supply lines starting at row 20 give
                // =ROUND(SUM(K20:K21),2).
                rangeData.Formula = string.Format("=ROUND(SUM(K{0}:K{1}),2)", rowCountFormula, rowCountFormula + _drs.Length - 1);
                rangeData.Alignment.Horizontal = DevExpress.Spreadsheet.HorizontalAlignment.Center;
                rangeData.NumberFormat = "#,##0.00";
                
            }
                        
            // The declaration is written even when all three sections were skipped, and it then
            // lands in row 5.
            rowCount += 2;
            // Dotted lines are printed when no company or authorizer name is set, leaving blanks
            // to fill in by hand.
            string companyName = "....................................................";
            string authorizerName = "...............................................................................";
            if (txtedtCompanyName.Text.Length > 0)
            {
                companyName = txtedtCompanyName.Text;
            }
            // The authorizer text appends the new IC number in parentheses when it is non-empty;
            // otherwise it appends the old one.
            if (myEntity.AuthorizerName.Length > 0)
            {
                authorizerName = String.Format("{0} ({1})", myEntity.AuthorizerName, myEntity.NewICNo.Length > 0 ? myEntity.NewICNo : myEntity.OldICNo);                
            }
            // The whole A:L row is merged and wrapped so the declaration reads as one paragraph.
            // companyName and authorizerName fill its two placeholders.
            rangerSignAt = worksheet.Range[string.Format("A{0}:L{0}", rowCount)];
            worksheet.MergeCells(rangerSignAt);
            rangerSignAt.Alignment.WrapText = true;           
            rangerSignAt[0].Value = string.Format("Saya pengarah / pemilik syarikat (taipkan nama) {0} yang bernama ( taipkan nama dan no kad pengenalan) {1} mengaku bahawa maklumat di atas adalah benar. Sekiranya berlaku sebaliknya. Saya bersetuju bahawa pihak Jabatan Kastam Diraja Malaysia berhak untuk menolak permohonan tuntutan ini.", companyName, authorizerName);
            // Merged cells do not grow to fit wrapped text, so the row is given a fixed height of
            // 136 points to hold the paragraph.
            worksheet.Rows[rowCount.ToString()].Height = 136;

            // Signature and stamp labels go three rows below the declaration, in A and H.
            // Underscore lines follow two rows further down.
            rowCount += 3;           
            worksheet.Cells[string.Format("A{0}", rowCount)].Value = "Tandatangan:";
            worksheet.Cells[string.Format("H{0}", rowCount)].Value = "Cop syarikat:";

            rowCount += 2;
            worksheet.Cells[string.Format("A{0}", rowCount)].Value = "________________________";
            worksheet.Cells[string.Format("H{0}", rowCount)].Value = "_____________________";

          
            // The workbook is written to pathExcel, which is the only output of this method.
            wb.SaveDocument(pathExcel);

		}

    
    }
}

/*
 * Copies one import's tabular values into a document's master row and detail rows, then exposes
 * the master row's fields as typed properties. ImportToMasterTable takes one field-name/value pair
 * at a time, and ImportToDetailTable takes one whole source row matched to a header row. Both
 * build sets of lowercase field names grouped by how the value must be converted, add the
 * document's user-defined fields to those sets, and convert, round or truncate each value before
 * storing it. Any conversion failure is rethrown as an AppException naming the field and the
 * source row index. The master properties all read and write the same myRow, and some import
 * branches go through these properties so their rounding and checks apply.
 */
using System;
using System.Data;
using System.Collections;
using System.Globalization;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.Invoicing
{
	public abstract partial class InvoicingDocument : IImportExport, IDisposable
	{
		/// <summary>
		/// Returns the myUDF record as it is; nothing is read from myRow here.
		/// </summary>
		public UDFRecord UDF { get { return this.myUDF; } }
		
    #region ImportToDetailTable
    /// <summary>
    /// Writes one source row, tempTable.Rows[currentRowIndex], into detailRow. columnRow supplies
    /// the target field name for each tempTable column. hadApply is passed through and set to true
    /// if at least one field is written, so a caller can thread it across calls and learn whether
    /// anything was imported. If detailRow is null, nothing is read and hadApply comes back
    /// unchanged. isPackageDetail switches the item-code and quantity mapping described below.
    /// </summary>
    private bool ImportToDetailTable(DataRow detailRow, DataTable tempTable, bool hadApply, int currentRowIndex, DataRow columnRow, bool isPackageDetail)
    {
        if (detailRow != null)
        {
            DataTable taxTypeTable = GetActiveTaxTypeTable();

            DataRow row = tempTable.Rows[currentRowIndex];

            // Each Hashtable is used only as a set of lowercase field names. The null values are
            // never read. Which set holds a name decides how its value is converted. Because
            // Hashtable.Add throws ArgumentException on a duplicate key, a user-defined field
            // whose lowercased name is already listed, or that appears twice, stops the import
            // before any cell is read.
            Hashtable sTable = new Hashtable();
            sTable.Add("accno", null);
            sTable.Add("itemcode", null);
            sTable.Add("description", null);
            sTable.Add("uom", null);
            sTable.Add("useruom", null);
            sTable.Add("batchno", null);
            sTable.Add("location", null);
            sTable.Add("projno", null);
            sTable.Add("deptno", null);
            sTable.Add("discount", null);
            sTable.Add("taxtype", null);
            sTable.Add("ourdono", null);
            sTable.Add("yourpono", null);
            sTable.Add("estimateddeliverydate", null);
            sTable.Add("numbering", null);

            Hashtable rtfTable = new Hashtable();
            rtfTable.Add("furtherdescription", null);

            Hashtable dateTable = new Hashtable();
            dateTable.Add("deliverydate", null);
            dateTable.Add("ourdodate", null);
            dateTable.Add("yourpodate", null);

            Hashtable boolTable = new Hashtable();
            boolTable.Add("transferable", null);
            boolTable.Add("addtosubtotal", null);
            boolTable.Add("printout", null);
            boolTable.Add("forconsignment", null);

            Hashtable qtyTable = new Hashtable();
            qtyTable.Add("qty", null);
            qtyTable.Add("focqty", null);

            Hashtable costTable = new Hashtable();
            costTable.Add("unitcost", null);
            costTable.Add("localtotalcost", null);

            Hashtable taxTable = new Hashtable();
            taxTable.Add("taxrate", null);

            // These three sets start empty and are filled only from the detail user-defined fields
            // in the loop below.
            Hashtable currencyTable = new Hashtable();
            Hashtable dblTable = new Hashtable();
            Hashtable intTable = new Hashtable();
                        
            // Appending "DTL" to myDocType selects the detail-level user-defined field
            // definitions; the master import uses myDocType alone.
            foreach (UDFColumn column in new UDFUtil(this.myDBSetting).GetUDF(this.myDocType + "DTL"))
            {
                // Each field name is lowercased so it matches the lowercased names taken from
                // columnRow. Memo fields go into currencyTable and are later stored as plain text.
                // Any user-defined type not tested here gets no entry, so its column is not
                // imported unless a built-in set already names it.
                if (column.Type == UDFType.BooleanValue)
                    boolTable.Add(column.FieldName.ToLowerInvariant(), null);
                else if (column.Type == UDFType.DateValue)
                    dateTable.Add(column.FieldName.ToLowerInvariant(), null);
                else if (column.Type == UDFType.MemoValue)
                    currencyTable.Add(column.FieldName.ToLowerInvariant(), null);
                else if (column.Type == UDFType.MultiParagraphValue)
                    rtfTable.Add(column.FieldName.ToLowerInvariant(), null);
                else if (column.Type == UDFType.CharValue || column.Type == UDFType.TimeValue || column.Type == UDFType.PictureValue)
                    sTable.Add(column.FieldName.ToLowerInvariant(), null);
                else if (column.Type == UDFType.DblValue)
                    dblTable.Add(column.FieldName.ToLowerInvariant(), null);
                else if (column.Type == UDFType.IntegerValue)
                    intTable.Add(column.FieldName.ToLowerInvariant(), null);
            }

            // Empty cells are skipped, so a blank value never overwrites what detailRow already
            // holds.
            foreach (DataColumn dataColumn in tempTable.Columns)
			{
                if (row[dataColumn].ToString().Length > 0)
                {
                    bool hadModify = false;
                    // The header row gives the target field name for this column, e.g. a column
                    // headed "ItemCode" becomes "itemcode".
                    string columnName = columnRow[dataColumn].ToString().ToLowerInvariant();

                    // For a package detail the plain item code column is ignored and
                    // "packagedetailitemcode" is written into the item code field instead. The
                    // order matters: the rename happens after the itemcode skip, so the renamed
                    // column is not skipped.
                    if (isPackageDetail)
                    {
                        if (columnName == "itemcode")
                            continue;
                        else if (columnName == "packagedetailitemcode")
                            columnName = "itemcode";
                    }

                    // DataTable column lookup ignores case, so the lowercased name still finds a
                    // mixed-case column such as "ItemCode". Names with no matching column are
                    // silently dropped.
                    if (detailRow.Table.Columns.Contains(columnName))
                    {
                        if (sTable.ContainsKey(columnName))
                        {
                            // The cell value is looked up against the tax type table's primary
                            // key, and the TaxType stored in the matching row is written. If no
                            // row matches, the field keeps its previous value.
                            if (columnName == "taxtype")
                            {
                                DataRow taxTypeRow = taxTypeTable.Rows.Find(row[dataColumn]);
                                if (taxTypeRow != null)
                                    detailRow[columnName] = taxTypeRow["TaxType"];
                            }
                            else
                            {
                                // A DataColumn MaxLength of -1 means no limit. With MaxLength 10,
                                // "ABCDEFGHIJKL" (12 characters) is stored as "ABCDEFGHIJ".
                                int maxLength = detailRow.Table.Columns[columnName].MaxLength;
                                if (maxLength > 0 && row[dataColumn].ToString().Length > maxLength)
                                {
                                    detailRow[columnName] = row[dataColumn].ToString().Substring(0, maxLength);
                                }
                                else
                                {
                                    detailRow[columnName] = row[dataColumn].ToString();
                                }
                                hadModify = true;
                            }
                        }
                        else if (currencyTable.ContainsKey(columnName))
                        {
                            detailRow[columnName] = row[dataColumn].ToString();
                            hadModify = true;
                        }
                        else if (rtfTable.ContainsKey(columnName))
                        {
                            // Multi-paragraph fields are stored as rich text built from the plain
                            // cell text by Rtf.ToArialRichText.
                            detailRow[columnName] = CYDETOR.Misc.Rtf.ToArialRichText(row[dataColumn].ToString());
                            hadModify = true;
                        }
                        else if (dateTable.ContainsKey(columnName))
                        {
                            // Any exception from ConvertToDateTimeFormat, whichever pattern it
                            // failed on, becomes an AppException with the invalid-date message,
                            // the field name and the source row index.
                            try
                            {
                                detailRow[columnName] = ConvertToDateTimeFormat(row[dataColumn].ToString());
                            }
                            catch
                            {
                                throw new CYDETOR.Application.AppException(
                                        Localizer.GetString(InvoicingStringId.ErrorMessage_InvalidDateFormat, columnName, currentRowIndex));
                            }
                            hadModify = true;
                        }
                        else if (boolTable.ContainsKey(columnName))
                        {
                            // Converting text to a boolean and back stores the value in the text
                            // form that BooleanToText produces, whatever spelling the cell used.
                            detailRow[columnName] = CYDETOR.Data.Convert.BooleanToText(CYDETOR.Data.Convert.TextToBoolean(row[dataColumn]));
                            hadModify = true;
                        }
                        else if (dblTable.ContainsKey(columnName))
                        {
                            try
                            {
                                // User-defined decimal fields are stored without rounding, unlike
                                // the quantity, cost and tax-rate branches below.
                                detailRow[columnName] = CYDETOR.Data.Convert.ToDecimal(row[dataColumn]);
                                hadModify = true;
                            }
                            catch
                            {
                                throw new CYDETOR.Application.AppException(
                                        Localizer.GetString(InvoicingStringId.ErrorMessage_InvalidNumberFormat, columnName, currentRowIndex));
                            }
                        }
                        else if (intTable.ContainsKey(columnName))
                        {
                            try
                            {
                                detailRow[columnName] = CYDETOR.Data.Convert.ToInt32(row[dataColumn]);
                                hadModify = true;
                            }
                            catch
                            {
                                throw new CYDETOR.Application.AppException(
                                        Localizer.GetString(InvoicingStringId.ErrorMessage_InvalidNumberFormat, columnName, currentRowIndex));
                            }
                        }
                        else if (qtyTable.ContainsKey(columnName))
                        {
                            try
                            {
                                // In a package detail the qty column fills "subqty", and "qty"
                                // itself is left untouched. focqty, and qty outside packages, go
                                // to the same-named field. All of them are rounded with
                                // RoundQuantity.
                                if (isPackageDetail && columnName == "qty")
                                    detailRow["subqty"] = this.myDecimalSetting.RoundQuantity(CYDETOR.Data.Convert.ToDecimal(row[dataColumn]));
                                else
                                    detailRow[columnName] = this.myDecimalSetting.RoundQuantity(CYDETOR.Data.Convert.ToDecimal(row[dataColumn]));
                                hadModify = true;
                            }
                            catch
                            {
                                throw new CYDETOR.Application.AppException(
                                        Localizer.GetString(InvoicingStringId.ErrorMessage_InvalidNumberFormat, columnName, currentRowIndex));
                            }
                        }
                        else if (costTable.ContainsKey(columnName))
                        {
                            try
                            {
                                // unitcost and localtotalcost are rounded with RoundCost, not
                                // currency rounding.
                                detailRow[columnName] = this.myDecimalSetting.RoundCost(CYDETOR.Data.Convert.ToDecimal(row[dataColumn]));
                                hadModify = true;
                            }
                            catch
                            {
                                throw new CYDETOR.Application.AppException(
                                        Localizer.GetString(InvoicingStringId.ErrorMessage_InvalidNumberFormat, columnName, currentRowIndex));
                            }
                        }
                        else if (taxTable.ContainsKey(columnName))
                        {
                            try
                            {
                                // Detail tax rates are rounded as percentages.
                                detailRow[columnName] = this.myDecimalSetting.RoundPercent(CYDETOR.Data.Convert.ToDecimal(row[dataColumn]));
                                hadModify = true;
                            }
                            catch
                            {
                                throw new CYDETOR.Application.AppException(
                                        Localizer.GetString(InvoicingStringId.ErrorMessage_InvalidNumberFormat, columnName, currentRowIndex));
                            }
                        }
                        else if (columnName == "unitprice")
                        {
                            try
                            {
                                // The unit price goes through RoundPrice, and the error message
                                // reports the field as "UnitPrice" rather than the lowercased
                                // header.
                                detailRow["UnitPrice"] = RoundPrice(CYDETOR.Data.Convert.ToDecimal(row[dataColumn]));
                                hadModify = true;
                            }
                            catch
                            {
                                throw new CYDETOR.Application.AppException(
                                        Localizer.GetString(InvoicingStringId.ErrorMessage_InvalidNumberFormat, "UnitPrice", currentRowIndex));
                            }
                        }
                        else if (columnName == "subtotal")
                        {
                            try
                            {
                                // Subtotal is rounded with currency rounding.
                                detailRow["Subtotal"] = this.myDecimalSetting.RoundCurrency(CYDETOR.Data.Convert.ToDecimal(row[dataColumn]));
                                hadModify = true;
                            }
                            catch
                            {
                                throw new CYDETOR.Application.AppException(
                                        Localizer.GetString(InvoicingStringId.ErrorMessage_InvalidNumberFormat, "SubTotal", currentRowIndex));
                            }
                        }
                    }

                    // hadApply only ever moves from false to true here, so the flag accumulates
                    // across columns and across calls.
                    if (hadModify) hadApply = true;
                }
			}
        }

        return hadApply;
    }
    #endregion ImportToDetailTable
    
    #region ImportToMasterTable
    /// <summary>
    /// Applies one field-name/value pair to masterRow: row[0] holds the field name and row[1] the
    /// value. A row with an empty value changes nothing and returns hadApply unchanged. Otherwise
    /// hadApply comes back true only if the field was recognised and written.
    /// </summary>
    private bool ImportToMasterTable(bool hadApply, DataRow masterRow, DataRow row, int currentRowIndex)
    {
        if (row[1].ToString().Length > 0)
        {
            // Same set-of-names scheme as the detail import. A master user-defined field whose
            // lowercased name is already listed here makes Add throw ArgumentException.
            Hashtable sTable = new Hashtable();
            sTable.Add("debtorcode", null);
            sTable.Add("creditorcode", null);
            sTable.Add("debtorname", null);
            sTable.Add("creditorname", null);
            sTable.Add("invaddr1", null);
            sTable.Add("invaddr2", null);
            sTable.Add("invaddr3", null);
            sTable.Add("invaddr4", null);
            sTable.Add("branchcode", null);
            sTable.Add("saleslocation", null);
            sTable.Add("purchaselocation", null);
            sTable.Add("docno", null);
            sTable.Add("displayterm", null);
            sTable.Add("salesagent", null);
            sTable.Add("purchaseagent", null);
            sTable.Add("shipvia", null);
            sTable.Add("shipinfo", null);
            sTable.Add("currencycode", null);
            sTable.Add("memberno", null);
            sTable.Add("description", null);
            sTable.Add("ref", null);
            sTable.Add("remark1", null);
            sTable.Add("remark2", null);
            sTable.Add("remark3", null);
            sTable.Add("remark4", null);
            sTable.Add("attention", null);
            sTable.Add("phone1", null);
            sTable.Add("fax1", null);
            sTable.Add("deliveraddr1", null);
            sTable.Add("deliveraddr2", null);
            sTable.Add("deliveraddr3", null);
            sTable.Add("deliveraddr4", null);
            sTable.Add("salesexemptionno", null);

            // Footer amounts are rounded to currency precision. User-defined decimal fields go
            // into udfDblTable and are stored unrounded, so the two kinds are kept apart.
            Hashtable dblTable = new Hashtable();
            dblTable.Add("footer1amt", null);
            dblTable.Add("footer2amt", null);
            dblTable.Add("footer3amt", null);
            
            Hashtable udfDblTable = new Hashtable();
            Hashtable intTable = new Hashtable();
            Hashtable boolTable = new Hashtable();
            Hashtable dateTable = new Hashtable();
            
            // Unlike the detail import, memo and multi-paragraph user-defined fields get no branch
            // here, so their names are not imported through this method.
            foreach (UDFColumn column in new UDFUtil(this.myDBSetting).GetUDF(this.myDocType))
            {
                if (column.Type == UDFType.BooleanValue)
                    boolTable.Add(column.FieldName.ToLowerInvariant(), null);
                else if (column.Type == UDFType.DateValue)
                    dateTable.Add(column.FieldName.ToLowerInvariant(), null);
                else if (column.Type == UDFType.CharValue || column.Type == UDFType.TimeValue || column.Type == UDFType.PictureValue)
                    sTable.Add(column.FieldName.ToLowerInvariant(), null);
                else if (column.Type == UDFType.DblValue)
                    udfDblTable.Add(column.FieldName.ToLowerInvariant(), null);
                else if (column.Type == UDFType.IntegerValue)
                    intTable.Add(column.FieldName.ToLowerInvariant(), null);
            }
                        
            bool modified = false;
            // The source name "Date", matched in any case, is mapped to the DocDate column, so it
            // reaches the docdate branch below.
            string columnName = row[0].ToString().ToLowerInvariant();
            if (columnName == "date")
                columnName = "docdate";

            if (masterRow.Table.Columns.Contains(columnName))
            {
                if (sTable.ContainsKey(columnName))
                {
                    // The same truncation rule as the detail import applies: a MaxLength of -1
                    // means no limit, and any longer value is cut to MaxLength characters.
                    int maxLength = masterRow.Table.Columns[columnName].MaxLength;
                    if (maxLength > 0 && row[1].ToString().Length > maxLength)
                    {
                        masterRow[columnName] = row[1].ToString().Substring(0, maxLength);
                    }
                    else
                    {
                        masterRow[columnName] = row[1].ToString();
                    }
                    modified = true;
                }
                else if (dblTable.ContainsKey(columnName))
                {
                    try
                    {
                        masterRow[columnName] = this.myDecimalSetting.RoundCurrency(CYDETOR.Data.Convert.ToDecimal(row[1].ToString()));
                    }
                    catch
                    {
                        throw new CYDETOR.Application.AppException(
                                Localizer.GetString(InvoicingStringId.ErrorMessage_InvalidNumberFormat, columnName, currentRowIndex));
                    }
                    modified = true;
                }
                else if (dateTable.ContainsKey(columnName))
                {
                    try
                    {
                        masterRow[columnName] = ConvertToDateTimeFormat(row[1].ToString());
                    }
                    catch
                    {
                        throw new CYDETOR.Application.AppException(
                                Localizer.GetString(InvoicingStringId.ErrorMessage_InvalidDateFormat, columnName, currentRowIndex));
                    }
                    modified = true;
                }
                else if (udfDblTable.ContainsKey(columnName))
                {
                    try
                    {
                        // A user-defined decimal is converted from the raw cell object, not from
                        // its text as the footer amounts are.
                        masterRow[columnName] = CYDETOR.Data.Convert.ToDecimal(row[1]);
                    }
                    catch
                    {
                        throw new CYDETOR.Application.AppException(
                                Localizer.GetString(InvoicingStringId.ErrorMessage_InvalidNumberFormat, columnName, currentRowIndex));
                    }
                    modified = true;
                }
                else if (intTable.ContainsKey(columnName))
                {
                    try
                    {
                        masterRow[columnName] = CYDETOR.Data.Convert.ToInt32(row[1]);
                    }
                    catch
                    {
                        throw new CYDETOR.Application.AppException(
                                Localizer.GetString(InvoicingStringId.ErrorMessage_InvalidNumberFormat, columnName, currentRowIndex));
                    }
                    modified = true;
                }
                else if (boolTable.ContainsKey(columnName))
                {
                    masterRow[columnName] = CYDETOR.Data.Convert.BooleanToText(CYDETOR.Data.Convert.TextToBoolean(row[1]));
                    modified = true;
                }
                else if (columnName == "currencyrate")
                {
                    try
                    {
                        // Setting the rate through the CurrencyRate property applies its checks
                        // and rounding. Because the catch takes every exception, a rate the setter
                        // rejects is also reported with the invalid-number message for
                        // "CurrencyRate".
                        this.CurrencyRate = CYDETOR.Data.Convert.ToDBDecimal(row[1]);
                    }
                    catch
                    {
                        throw new CYDETOR.Application.AppException(
                                Localizer.GetString(InvoicingStringId.ErrorMessage_InvalidNumberFormat, "CurrencyRate", currentRowIndex));
                    }
                    modified = true;
                }
                else if (columnName == "totaxcurrencyrate")
                {
                    try
                    {
                        // The ToTaxCurrencyRate setter only rounds, so any converted value is
                        // accepted.
                        this.ToTaxCurrencyRate = CYDETOR.Data.Convert.ToDBDecimal(row[1]);
                    }
                    catch
                    {
                        throw new CYDETOR.Application.AppException(
                                Localizer.GetString(InvoicingStringId.ErrorMessage_InvalidNumberFormat, "ToTaxCurrencyRate", currentRowIndex));
                    }
                    modified = true;
                }
                else if (columnName == "docdate")
                {
                    try
                    {
                        // The DocDate setter drops the time part. The cast first unboxes the
                        // DateTime that ConvertToDateTimeFormat returns, then converts it to
                        // DBDateTime.
                        object convertedDate = ConvertToDateTimeFormat(row[1].ToString());
                        if (convertedDate != DBNull.Value)
                            this.DocDate = (DBDateTime)(DateTime)(convertedDate);
                    }
                    catch
                    {
                        throw new CYDETOR.Application.AppException(
                                Localizer.GetString(InvoicingStringId.ErrorMessage_InvalidDateFormat, "Date", currentRowIndex));
                    }
                    modified = true;
                }
            }
            // This fallback runs when the name has no column in masterRow or falls in no category
            // above. "SalesExemptionExpiryDate", matched in any case, is then written to that
            // column by its literal name.
            if (!modified)
            {
                if (string.Compare(row[0].ToString(), "SalesExemptionExpiryDate", true, CultureInfo.InvariantCulture) == 0)
                {
                    try
                    {
                        masterRow["SalesExemptionExpiryDate"] = ConvertToDateTimeFormat(row[1].ToString());
                    }
                    catch
                    {
                        throw new CYDETOR.Application.AppException(
                                Localizer.GetString(InvoicingStringId.ErrorMessage_InvalidDateFormat, "SalesExemptionExpiryDate", currentRowIndex));
                    }
                    modified = true;
                }
            }

            if (modified) hadApply = true;
        }

        return hadApply;
    }
    #endregion ImportToMasterTable
    
    #region ConvertToDateTimeFormat
    /// <summary>
    /// Tries the configured short date pattern first and then a fixed month-first pattern. If both
    /// fail the parse exception is rethrown, so an unreadable date is reported by the caller.
    /// Text that parses under both patterns always takes the configured reading;
    /// month-first text is accepted only when the configured pattern rejects it.
    /// </summary>
    private object ConvertToDateTimeFormat(string dateTimeString)
    {
        // The DateTimeFormatInfo starts with invariant culture settings, and only its short date
        // pattern is replaced. Separators and month names therefore stay invariant.
        System.Globalization.DateTimeFormatInfo dtFormat = new System.Globalization.DateTimeFormatInfo();
        
        dtFormat.ShortDatePattern = this.myGeneralSetting.ShortDateFormat;

        try
        {
            // Convert.ToDateTime parses with DateTime.Parse rules, so the pattern mainly fixes how
            // an ambiguous numeric date is read. For example, "03/04/2024" under a day-first
            // pattern is 3 April.
            return System.Convert.ToDateTime(dateTimeString, dtFormat);
        }
        catch
        {
            dtFormat.ShortDatePattern = "MM/dd/yyyy";
            return System.Convert.ToDateTime(dateTimeString, dtFormat);
        }
    }
    #endregion ConvertToDateTimeFormat
    
    #region Master Properties
    /// <summary>
    /// Each master property reads and writes myRow directly. Getters wrap the stored object in the
    /// DB value types through CYDETOR.Data.Convert, and setters store ToDBObject of the value.
    /// </summary>
    public DBString DocNo
    {
        get { return CYDETOR.Data.Convert.ToDBString(this.myRow["DocNo"]); }
        set { this.myRow["DocNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
    }

    /// <summary>
    /// Read-only; the key is converted to a long on every read.
    /// </summary>
    public long DocKey
    {
        get { return CYDETOR.Data.Convert.ToInt64(this.myRow["DocKey"]); }
    }

    /// <summary>
    /// Setting a value keeps only its date part, so 14:30 on a given day is stored as midnight of
    /// that day. A value without a date stores DBNull.
    /// </summary>
    public DBDateTime DocDate
    {
        get { return CYDETOR.Data.Convert.ToDBDateTime(this.myRow["DocDate"]); }
        set
        {
            if (value.HasValue)
                this.myRow["DocDate"] = CYDETOR.Data.Convert.ToDBObject((DBDateTime)((DateTime)value).Date);
            else
                this.myRow["DocDate"] = DBNull.Value;
        }
    }

    /// <summary>
    /// Not every document table has DocDate2. When the column is absent the getter returns an empty
    /// DBDateTime and the setter does nothing, so callers need not check the schema.
    /// </summary>
    public DBDateTime DocDate2
    {
        get
        {
            if (!this.myRow.Table.Columns.Contains("DocDate2")) return (DBDateTime)DBNull.Value;
            return CYDETOR.Data.Convert.ToDBDateTime(this.myRow["DocDate2"]);
        }
        set
        {
            if (this.myRow.Table.Columns.Contains("DocDate2"))
            {
                if (value.HasValue)
                    this.myRow["DocDate2"] = CYDETOR.Data.Convert.ToDBObject((DBDateTime)((DateTime)value).Date);
                else
                    this.myRow["DocDate2"] = DBNull.Value;
            }
        }
    }

    /// <summary>
    /// Uses the same absent-column rule as DocDate2: an empty value on read, and writes ignored,
    /// when TaxDate is not in the table.
    /// </summary>
    public DBDateTime TaxDate
    {
        get
        {
            if (!this.myRow.Table.Columns.Contains("TaxDate")) return (DBDateTime)DBNull.Value;
            return CYDETOR.Data.Convert.ToDBDateTime(this.myRow["TaxDate"]);
        }
        set
        {
            if (this.myRow.Table.Columns.Contains("TaxDate"))
            {
                if (value.HasValue)
                    this.myRow["TaxDate"] = CYDETOR.Data.Convert.ToDBObject((DBDateTime)((DateTime)value).Date);
                else
                    this.myRow["TaxDate"] = DBNull.Value;
            }
        }
    }

    /// <summary>
    /// Phone1, Fax1, Attention, Ref, Description, DisplayTerm, BranchCode and InvAddr1 to InvAddr4
    /// store the value as given. Unlike the import, they neither truncate to the column's MaxLength
    /// nor round.
    /// </summary>
    public DBString Phone1
    {
        get { return CYDETOR.Data.Convert.ToDBString(this.myRow["Phone1"]); }
        set { this.myRow["Phone1"] = CYDETOR.Data.Convert.ToDBObject(value); }
    }

    public DBString Fax1
    {
        get { return CYDETOR.Data.Convert.ToDBString(this.myRow["Fax1"]); }
        set { this.myRow["Fax1"] = CYDETOR.Data.Convert.ToDBObject(value); }
    }

    public DBString Attention
    {
        get { return CYDETOR.Data.Convert.ToDBString(this.myRow["Attention"]); }
        set { this.myRow["Attention"] = CYDETOR.Data.Convert.ToDBObject(value); }
    }

    public DBString Ref
    {
        get { return CYDETOR.Data.Convert.ToDBString(this.myRow["Ref"]); }
        set { this.myRow["Ref"] = CYDETOR.Data.Convert.ToDBObject(value); }
    }

    public DBString Description
    {
        get { return CYDETOR.Data.Convert.ToDBString(this.myRow["Description"]); }
        set { this.myRow["Description"] = CYDETOR.Data.Convert.ToDBObject(value); }
    }

    public DBString DisplayTerm
    {
        get { return CYDETOR.Data.Convert.ToDBString(this.myRow["DisplayTerm"]); }
        set { this.myRow["DisplayTerm"] = CYDETOR.Data.Convert.ToDBObject(value); }
    }

    public DBString BranchCode
    {
        get { return CYDETOR.Data.Convert.ToDBString(this.myRow["BranchCode"]); }
        set { this.myRow["BranchCode"] = CYDETOR.Data.Convert.ToDBObject(value); }
    }

    public DBString InvAddr1
    {
        get { return CYDETOR.Data.Convert.ToDBString(this.myRow["InvAddr1"]); }
        set { this.myRow["InvAddr1"] = CYDETOR.Data.Convert.ToDBObject(value); }
    }

    public DBString InvAddr2
    {
        get { return CYDETOR.Data.Convert.ToDBString(this.myRow["InvAddr2"]); }
        set { this.myRow["InvAddr2"] = CYDETOR.Data.Convert.ToDBObject(value); }
    }

    public DBString InvAddr3
    {
        get { return CYDETOR.Data.Convert.ToDBString(this.myRow["InvAddr3"]); }
        set { this.myRow["InvAddr3"] = CYDETOR.Data.Convert.ToDBObject(value); }
    }

    public DBString InvAddr4
    {
        get { return CYDETOR.Data.Convert.ToDBString(this.myRow["InvAddr4"]); }
        set { this.myRow["InvAddr4"] = CYDETOR.Data.Convert.ToDBObject(value); }
    }

    /// <summary>
    /// Read-only: Total is exposed only for reading and cannot be set through this class.
    /// </summary>
    public DBDecimal Total
    {
        get { return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["Total"]); }
    }

    /// <summary>
    /// Footer amounts are rounded to currency precision when set; reads return the stored value
    /// without rounding again.
    /// </summary>
    public DBDecimal Footer1Amt
    {
        get { return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["Footer1Amt"]); }
        set { this.myRow["Footer1Amt"] = this.myDecimalSetting.RoundToCurrencyDBObject(value); }
    }

    public DBDecimal Footer2Amt
    {
        get { return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["Footer2Amt"]); }
        set { this.myRow["Footer2Amt"] = this.myDecimalSetting.RoundToCurrencyDBObject(value); }
    }

    public DBDecimal Footer3Amt
    {
        get { return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["Footer3Amt"]); }
        set { this.myRow["Footer3Amt"] = this.myDecimalSetting.RoundToCurrencyDBObject(value); }
    }
    
    /// <summary>
    /// Local footer amounts have no setter, so they cannot be assigned directly through these
    /// properties.
    /// </summary>
    public DBDecimal Footer1LocalAmt
    {
        get { return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["Footer1LocalAmt"]); }
    }

    public DBDecimal Footer2LocalAmt
    {
        get { return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["Footer2LocalAmt"]); }
    }

    public DBDecimal Footer3LocalAmt
    {
        get { return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["Footer3LocalAmt"]); }
    }

    /// <summary>
    /// Footer tax types are stored as given, without the tax type table lookup that the detail
    /// import applies.
    /// </summary>
    public DBString Footer1TaxType
    {
        get { return CYDETOR.Data.Convert.ToDBString(this.myRow["Footer1TaxType"]); }
        set { this.myRow["Footer1TaxType"] = CYDETOR.Data.Convert.ToDBObject(value); }
    }

    public DBString Footer2TaxType
    {
        get { return CYDETOR.Data.Convert.ToDBString(this.myRow["Footer2TaxType"]); }
        set { this.myRow["Footer2TaxType"] = CYDETOR.Data.Convert.ToDBObject(value); }
    }

    public DBString Footer3TaxType
    {
        get { return CYDETOR.Data.Convert.ToDBString(this.myRow["Footer3TaxType"]); }
        set { this.myRow["Footer3TaxType"] = CYDETOR.Data.Convert.ToDBObject(value); }
    }

    public DBDecimal Footer1TaxRate
    {
        get { return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["Footer1TaxRate"]); }
        set { this.myRow["Footer1TaxRate"] = this.myDecimalSetting.RoundToCurrencyDBObject(value); }
    }

    public DBDecimal Footer2TaxRate
    {
        get { return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["Footer2TaxRate"]); }
        set { this.myRow["Footer2TaxRate"] = this.myDecimalSetting.RoundToCurrencyDBObject(value); }
    }

    public DBDecimal Footer3TaxRate
    {
        get { return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["Footer3TaxRate"]); }
        set { this.myRow["Footer3TaxRate"] = this.myDecimalSetting.RoundToCurrencyDBObject(value); }
    }

    /// <summary>
    /// Footer tax amounts are rounded to currency precision on set.
    /// </summary>
    public DBDecimal Footer1Tax
    {
        get { return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["Footer1Tax"]); }
        set { this.myRow["Footer1Tax"] = this.myDecimalSetting.RoundToCurrencyDBObject(value); }
    }

    public DBDecimal Footer2Tax
    {
        get { return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["Footer2Tax"]); }
        set { this.myRow["Footer2Tax"] = this.myDecimalSetting.RoundToCurrencyDBObject(value); }
    }

    public DBDecimal Footer3Tax
    {
        get { return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["Footer3Tax"]); }
        set { this.myRow["Footer3Tax"] = this.myDecimalSetting.RoundToCurrencyDBObject(value); }
    }
    
    /// <summary>
    /// The local footer tax values are read-only through these properties.
    /// </summary>
    public DBDecimal Footer1LocalTax
    {
        get { return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["Footer1LocalTax"]); }
    }

    public DBDecimal Footer2LocalTax
    {
        get { return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["Footer2LocalTax"]); }
    }

    public DBDecimal Footer3LocalTax
    {
        get { return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["Footer3LocalTax"]); }
    }
    
    /// <summary>
    /// ExTax and LocalExTax are read-only.
    /// </summary>
    public DBDecimal ExTax
    {
    	get { return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["ExTax"]); }
    }
    
    public DBDecimal LocalExTax
    {
    	get { return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["LocalExTax"]); }
    }
    
    public DBString CurrencyCode
    {
    	get { return CYDETOR.Data.Convert.ToDBString(this.myRow["CurrencyCode"]); }
    	set { this.myRow["CurrencyCode"] = CYDETOR.Data.Convert.ToDBObject(value); }
    }
    
    /// <summary>
    /// Reads round the stored rate to currency-rate precision. Sets are checked in order: with the
    /// local currency code the rate must be exactly 1, otherwise
    /// InvalidCurrencyRateForLocalCurrencyCodeException is thrown, and any rate at or below 0 is
    /// rejected. For example, 1.5 fails on a local-currency document, and 0 fails on a foreign one.
    /// </summary>
    public DBDecimal CurrencyRate
    {
    	get { return this.myDecimalSetting.RoundToCurrencyRateDBDecimal(this.myRow["CurrencyRate"]); }
    	set 
    	{ 
    	  // The local-currency test reads CurrencyCode as it is at that moment, so setting
    	  // CurrencyCode before CurrencyRate decides which rule applies.
    	  if ((string)this.CurrencyCode == this.myGeneralSetting.LocalCurrencyCode && (decimal)value != 1)
    	    throw new ContextException.InvalidCurrencyRateForLocalCurrencyCodeException();
    	  
    	  if ((decimal)value <= 0) throw new ContextException.ZeroNegativeCurrencyRateException(Localizer.GetString(InvoicingStringId.CurrencyRate));

    		this.myRow["CurrencyRate"] = this.myDecimalSetting.RoundToCurrencyRateDBObject(value); 
    	}
    }

    /// <summary>
    /// Rounded to currency-rate precision on both read and write, with no range check.
    /// </summary>
    public DBDecimal ToTaxCurrencyRate
    {
      get { return this.myDecimalSetting.RoundToCurrencyRateDBDecimal(this.myRow["ToTaxCurrencyRate"]); }
      set 
      { 
        this.myRow["ToTaxCurrencyRate"] = this.myDecimalSetting.RoundToCurrencyRateDBObject(value); 
      }
    }
    
    /// <summary>
    /// NetTotal and LocalNetTotal are read-only.
    /// </summary>
    public DBDecimal NetTotal
    {
    	get { return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["NetTotal"]); }
    }
    
    public DBDecimal LocalNetTotal
    {
    	get { return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["LocalNetTotal"]); }
    }
    
    /// <summary>
    /// Tax can be set and is rounded to currency precision; LocalTax and TaxCurrencyTax below are
    /// read-only.
    /// </summary>
    public DBDecimal Tax
    {
    	get { return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["Tax"]); }
    	set { this.myRow["Tax"] = this.myDecimalSetting.RoundToCurrencyDBObject(value); }
    }

    public DBDecimal LocalTax
    {
      get { return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["LocalTax"]); }
    }

    /// <summary>
    /// Read-only: the tax-currency tax amount can only be read here.
    /// </summary>
    public DBDecimal TaxCurrencyTax
    {
      get { return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["TaxCurrencyTax"]); }
    }
    #endregion Master Properties
  }
}

/*
 * Writes rows of an item DataTable to a file for barcode printing, either as comma-separated text
 * or as a dBASE table. Both methods take the same set of flags, and each flag adds one column to
 * the output. The columns keep a fixed order that is shared by the header or table definition and
 * by every data row. Item UDF columns follow the fixed ones, and each row's UDF value is read from
 * the column named "Item" plus the UDF field name. The CSV path formats money through the
 * database's decimal settings, while the dBASE path builds Create Table and Insert statements as
 * text and runs them through Jet OLE DB.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Misc;
using CYDETOR.Data;
using System.Data.OleDb;
using System.Globalization;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.Stock.PrintBarCode
{
    /// <summary>
    /// Keeps no state between calls except the decimal setting that the CSV export loads.
    /// </summary>
    public class Export
    {
        /// <summary>
        /// Loaded from the DBSetting at the start of each CSV export and used to format Price and
        /// Cost; the dBASE export does not read it.
        /// </summary>
        protected DecimalSetting myDecimalSetting;

        public Export()
        {
        }
        
        /// <summary>
        /// Creates or overwrites the file at path, writes one header line, then one line per row of
        /// masterTable. Each field passes through StringHelper.ToCSVString and is followed by a
        /// comma, and the last comma is trimmed, so with only printItemCode and printPrice set the
        /// header is Item,Price. If every flag is false, the header and every row are written as
        /// empty lines.
        /// </summary>
        public void WriteToCVSFile(DataTable masterTable, bool printItemCode, bool printUOM, bool printBarCode, 
            bool printBatchNo, bool printLocation, bool printPrice, bool printCost, bool printEncodedCost,
            bool printSerialNo, bool printDescription, bool printDescription2, bool printItemUDF,
            string path, UDFColumn[] itemUDF, DBSetting myDBSetting)
        {
            // The stream is opened before the try, so if this constructor throws there is nothing
            // yet to close.
            FileStream afs = new FileStream(path, FileMode.Create);
            StreamWriter asw = new StreamWriter(afs);
            myDecimalSetting = DecimalSetting.GetOrCreate(myDBSetting);

            try
            {
                // Header captions are appended in the same order as the row fields below; changing
                // one order without the other puts values under the wrong caption.
                String header = "";
                if (printItemCode) header += StringHelper.ToCSVString("Item") + ",";
                if (printDescription) header += StringHelper.ToCSVString("Description") + ",";
                if (printDescription2) header += StringHelper.ToCSVString("Desc2") + ",";
                if (printUOM) header += StringHelper.ToCSVString("UOM") + ",";
                if (printBarCode) header += StringHelper.ToCSVString("BarCode") + ",";
                if (printBatchNo) header += StringHelper.ToCSVString("BatchNo") + ",";
                if (printLocation) header += StringHelper.ToCSVString("Location") + ",";
                if (printPrice) header += StringHelper.ToCSVString("Price") + ",";
                if (printCost) header += StringHelper.ToCSVString("Cost") + ",";
                if (printEncodedCost) header += StringHelper.ToCSVString("EncodedCost") + ",";
                if (printSerialNo) header += StringHelper.ToCSVString("SerialNo") + ",";
                if (printItemUDF)
                {
                    foreach (UDFColumn columnDef in itemUDF)
                    {
                        // UDF captions get a UDF_ prefix, so a caption Color becomes the header
                        // UDF_Color.
                        header += StringHelper.ToCSVString("UDF_" + columnDef.Caption) + ",";
                    }
                }
                if (header.EndsWith(",")) header = header.Remove(header.Length - 1, 1);
                // Flushing after each line hands it to the file at once instead of holding it in
                // the writer's buffer.
                asw.WriteLine(header); asw.Flush();

                foreach (DataRow row in masterTable.Rows)
                {
                    String data = "";
                    // Text fields use the row value's ToString, so a DBNull value becomes an empty
                    // field.
                    if (printItemCode) data += StringHelper.ToCSVString(row["ItemCode"].ToString()) + ",";
                    if (printDescription) data += StringHelper.ToCSVString(row["Description"].ToString()) + ",";
                    if (printDescription2) data += StringHelper.ToCSVString(row["Desc2"].ToString()) + ",";
                    if (printUOM) data += StringHelper.ToCSVString(row["UOM"].ToString()) + ",";
                    if (printBarCode) data += StringHelper.ToCSVString(row["BarCode"].ToString()) + ",";
                    if (printBatchNo) data += StringHelper.ToCSVString(row["BatchNo"].ToString()) + ",";
                    if (printLocation) data += StringHelper.ToCSVString(row["Location"].ToString()) + ",";
                    // Price and Cost go through CYDETOR.Data.Convert.ToDecimal and are then
                    // formatted by the sales-price and cost rules of myDecimalSetting, so the CSV
                    // carries display-formatted amounts rather than raw numbers.
                    if (printPrice) data += StringHelper.ToCSVString(myDecimalSetting.FormatSalesPrice(CYDETOR.Data.Convert.ToDecimal(row["Price"]))) + ",";
                    if (printCost) data += StringHelper.ToCSVString(myDecimalSetting.FormatCost(CYDETOR.Data.Convert.ToDecimal(row["Cost"]))) + ",";
                    if (printEncodedCost) data += StringHelper.ToCSVString(row["EncodedCost"].ToString()) + ",";
                    if (printSerialNo) data += StringHelper.ToCSVString(row["SerialNo"].ToString()) + ",";                    
                    // The value comes from the column named Item plus the UDF field name, so a
                    // field name UDF_Color is read from the row column ItemUDF_Color.
                    foreach (UDFColumn columnDef in itemUDF)
                    {
                        if (printItemUDF)
                            data += StringHelper.ToCSVString(row["Item" + columnDef.FieldName].ToString()) + ",";
                    }
                    if (data.EndsWith(",")) data = data.Remove(data.Length - 1, 1);
                    asw.WriteLine(data); asw.Flush();
                }
            }
            finally
            {
                // Closing the writer first flushes any buffered text before the file stream itself
                // is closed.
                if (asw != null)
                {
                    asw.Close();
                    asw.Dispose();
                }

                if (afs != null)
                {
                   afs.Close();
                   afs.Dispose();
                }
            }
        }

        /// <summary>
        /// Replaces the dBASE file at path. The folder becomes the Jet data source and the file
        /// name without its extension becomes the table name, so C:\Out\Labels.dbf gives the folder
        /// C:\Out\ and the table Labels. It builds one Create Table statement from the flags, then
        /// runs one Insert per row of masterTable over a single connection.
        /// </summary>
        public void WriteTodBaseFile(DataTable masterTable, bool printItemCode, bool printUOM, bool printBarCode, 
            bool printBatchNo, bool printLocation, bool printPrice, bool printCost, bool printEncodedCost,
            bool printSerialNo, bool printDescription, bool printDescription2, bool printItemUDF,
            string path, UDFColumn[] itemUDF, DBSetting myDBSetting)
        {
            string folder = Path.GetDirectoryName(path) + "\\";
            string table = Path.GetFileNameWithoutExtension(path);

            // The old file is removed first so that the Create Table below does not meet an
            // existing table of that name in the folder.
            if (File.Exists(path)) File.Delete(path);

            // Text columns get fixed nvarchar widths here, while Price and Cost become double
            // columns.
            String createTable_sql = "Create Table " + table + " (";

            if (printItemCode) createTable_sql += "ItemCode nvarchar(30),";
            if (printDescription) createTable_sql += "Description nvarchar(100),";
            if (printDescription2) createTable_sql += "Desc2 nvarchar(100),";
            if (printUOM) createTable_sql += "UOM nvarchar(8),";
            if (printBarCode) createTable_sql += "BarCode nvarchar(30),";
            if (printBatchNo) createTable_sql += "BatchNo nvarchar(20),";
            if (printLocation) createTable_sql += "Location nvarchar(8),";
            if (printPrice) createTable_sql += "Price double,";
            if (printCost) createTable_sql += "Cost double,";                 
            if (printEncodedCost) createTable_sql += "EncodedCost nvarchar(30),";
            if (printSerialNo) createTable_sql += "SerialNo nvarchar(30),";

            if (printItemUDF)
            {
                // The UDF column definitions come from a UDFTable loaded for Item through
                // myDBSetting, while the row values below come from the itemUDF argument. Both
                // must list the same columns in the same order for each Insert to line up.
                UDFTable udfTable = new UDFTable("Item", myDBSetting);
                for (int i = 0; i < udfTable.Count; i++)
                {
                    // Each UDF type maps to a dBASE column type: strings use their configured
                    // size, Boolean takes one character, and a Decimal with precision 10 and scale
                    // 2 gives decimal(10,2). A type that matches none of these branches adds no
                    // column.
                    if (udfTable[i].Type == UDFType.String)
                    {
                        createTable_sql += String.Format("UDF_{0} nvarchar({1}),", udfTable[i].Caption, udfTable[i].TextProperties.Size);
                    }
                    else if (udfTable[i].Type == UDFType.Boolean)
                    {
                        createTable_sql += String.Format("UDF_{0} nvarchar(1),", udfTable[i].Caption);
                    }
                    else if (udfTable[i].Type == UDFType.DateTime)
                    {
                        createTable_sql += String.Format("UDF_{0} datetime,", udfTable[i].Caption);
                    }
                    else if (udfTable[i].Type == UDFType.Decimal)
                    {
                        createTable_sql += String.Format("UDF_{0} decimal({1},{2}),", udfTable[i].Caption, udfTable[i].DecimalProperties.Precision, udfTable[i].DecimalProperties.Scale);
                    }
                    else if (udfTable[i].Type == UDFType.Integer)
                    {
                        createTable_sql += String.Format("UDF_{0} int,", udfTable[i].Caption);
                    }
                    else if (udfTable[i].Type == UDFType.ImageLink || udfTable[i].Type == UDFType.ImageLink)
                    {
                        createTable_sql += String.Format("UDF_{0} ntext,", udfTable[i].Caption);
                    }
                    else if (udfTable[i].Type == UDFType.Text)
                    {
                        createTable_sql += String.Format("UDF_{0} nvarchar(255),", udfTable[i].Caption);
                    }
                    else if (udfTable[i].Type == UDFType.Memo)
                    {
                        createTable_sql += String.Format("UDF_{0} nvarchar(100),", udfTable[i].Caption);
                    }
                }
            }

            // Drops the trailing comma before the column list is closed; with no flags set, the
            // statement ends as Create Table name ().
            if (createTable_sql.EndsWith(","))
                createTable_sql = createTable_sql.Remove(createTable_sql.Length - 1, 1);
            createTable_sql += ")";

            // Jet's dBASE 5.0 driver treats the folder as the database, and each table is a file
            // in that folder.
            OleDbConnection odbcConn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + folder + ";Extended Properties=dBASE 5.0;");
            odbcConn.Open();
            // The try starts after Open, so the finally closes the connection whether the create
            // or any insert fails.
            try
            {
                new OleDbCommand(createTable_sql, odbcConn).ExecuteNonQuery();

                foreach (DataRow row in masterTable.Rows)
                {
                    // Values has no column list, so the values must be appended in exactly the
                    // order and number of the columns created above.
                    String insert_sql = "Insert Into " + table + " Values (";
                    // Text values are passed through StringHelper.ToSingleQuoteString and wrapped
                    // in single quotes to form SQL string literals.
                    if (printItemCode) insert_sql += "'" + StringHelper.ToSingleQuoteString(row["ItemCode"].ToString()) + "',";
                    if (printDescription) insert_sql += "'" + StringHelper.ToSingleQuoteString(row["Description"].ToString()) + "',";
                    if (printDescription2) insert_sql += "'" + StringHelper.ToSingleQuoteString(row["Desc2"].ToString()) + "',";
                    if (printUOM) insert_sql += "'" + StringHelper.ToSingleQuoteString(row["UOM"].ToString()) + "',";
                    if (printBarCode) insert_sql += "'" + StringHelper.ToSingleQuoteString(row["BarCode"].ToString()) + "',";
                    if (printBatchNo) insert_sql += "'" + StringHelper.ToSingleQuoteString(row["BatchNo"].ToString()) + "',";
                    if (printLocation) insert_sql += "'" + StringHelper.ToSingleQuoteString(row["Location"].ToString()) + "',";
                    // Amounts are written with the invariant culture, so the decimal separator is
                    // always a point. A price of 12.5 stays 12.5 rather than becoming 12,5, which
                    // would split into two values in the list.
                    if (printPrice) insert_sql += CYDETOR.Data.Convert.ToDecimal(row["Price"]).ToString(CultureInfo.InvariantCulture) + ",";
                    if (printCost) insert_sql += CYDETOR.Data.Convert.ToDecimal(row["Cost"]).ToString(CultureInfo.InvariantCulture) + ",";
                    if (printEncodedCost) insert_sql += "'" + StringHelper.ToSingleQuoteString(row["EncodedCost"].ToString()) + "',";
                    if (printSerialNo) insert_sql += "'" + StringHelper.ToSingleQuoteString(row["SerialNo"].ToString()) + "',";

                    if (printItemUDF)
                    {
                        foreach (UDFColumn columnDef in itemUDF)
                        {
                            if (columnDef.Type == UDFType.Decimal)
                            {
                                // Decimal UDF values use invariant-culture text like Price,
                                // Integer values go in unquoted, and DateTime values are quoted
                                // using DateTime's default current-culture text.
                                insert_sql += CYDETOR.Data.Convert.ToDecimal(row["Item" + columnDef.FieldName]).ToString(CultureInfo.InvariantCulture) + ",";
                            }
                            else if (columnDef.Type == UDFType.Integer)
                            {
                                insert_sql += CYDETOR.Data.Convert.ToInt32(row["Item" + columnDef.FieldName]) + ",";
                            }
                            else if (columnDef.Type == UDFType.DateTime)
                            {
                                insert_sql += "'" + CYDETOR.Data.Convert.ToDateTime(row["Item" + columnDef.FieldName]) + "',";
                            }                            
                            else
                            {
                                // Every other UDF type, including Boolean and the image and text
                                // types, is sent as a quoted string of the row value.
                                insert_sql += "'" + StringHelper.ToSingleQuoteString(row["Item" + columnDef.FieldName].ToString()) + "',";
                            }

                        }
                    }

                    if (insert_sql.EndsWith(","))
                        insert_sql = insert_sql.Remove(insert_sql.Length - 1, 1);

                    insert_sql += ")";

                    // Each row runs as its own command, so rows inserted before a failure stay in
                    // the file.
                    new OleDbCommand(insert_sql, odbcConn).ExecuteNonQuery();
                }
            }
            finally
            {
                odbcConn.Close();
            }
        }
    }
}

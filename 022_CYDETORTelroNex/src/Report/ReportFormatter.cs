/*
 * Assigns display formats to data-bound report labels and table cells, using a lookup table keyed
 * by the last segment of each binding's data member. The constructor creates that table, caches
 * format strings from the decimal and general settings, and registers user-defined date and
 * decimal fields read from the UDF table. Callers may add more column formats or override the
 * quantity decimals, then call InitReport. InitReport walks all bands, nested detail bands and
 * panels and fills in a format only where a binding has none. For running summaries the format
 * goes on the summary instead of the binding.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing.Printing;

using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Report;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.UDF;

namespace CYDETOR.TelroNex.Report
{
    public class ReportFormatter {
        #region Private Members

        /// <summary>
        /// The DBSetting is kept for the UDF query in SetupUDFFormat. myDecimalSetting is also used
        /// later when QuantityDecimal rebuilds the quantity format.
        /// </summary>
        private DBSetting myDBSetting;
        private DecimalSetting myDecimalSetting;

        /// <summary>
        /// Each cached string here is returned by exactly one FormatStringType branch in
        /// SetFormatString.
        /// </summary>
        private string myCurrencyFormatString;
        private string myCurrencyZeroEmptyFormatString;
        private string myCurrencyZeroDashFormatString;
        private string myCurrencyRateFormatString;
        private string myQuantityFormatString;
        private string myCostFormatString;
        private string myPriceFormatString;
        private string myPurchasePriceFormatString;
        private string myPercentFormatString;
        private string myMemberPointFormatString;
        private string mySalesFooter1ParamFormatString;
        private string mySalesFooter2ParamFormatString;
        private string mySalesFooter3ParamFormatString;
        private string myPurchaseFooter1ParamFormatString;
        private string myPurchaseFooter2ParamFormatString;
        private string myPurchaseFooter3ParamFormatString;
        private string myDateFormatString;
        #endregion

        /// <summary>
        /// Lookup table with columns ColumnName, FormatType and NoOfDecimal. The primary key on
        /// ColumnName lets Rows.Find work. Because the Add methods skip names already present, each
        /// name has at most one entry.
        /// </summary>
        private DataTable myDataTable;

        #region Constructors

        public ReportFormatter(DBSetting dbSetting) {
            myDBSetting = dbSetting;
            myDataTable = new DataTable();
            myDataTable.Columns.Add("ColumnName", typeof(string));
            myDataTable.Columns.Add("FormatType", typeof(Int16));
            myDataTable.Columns.Add("NoOfDecimal", typeof(Int16));
            myDataTable.PrimaryKey = new DataColumn[] { myDataTable.Columns["ColumnName"] };

            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            myCurrencyFormatString = myDecimalSetting.GetCurrencyFormatString(0);
            myCurrencyZeroEmptyFormatString = myDecimalSetting.GetCurrencyFormatString(0, ZeroFormat.Empty);
            myCurrencyZeroDashFormatString = myDecimalSetting.GetCurrencyFormatString(0, ZeroFormat.Dash);
            myCurrencyRateFormatString = myDecimalSetting.GetCurrencyRateFormatString(0);
            myQuantityFormatString = myDecimalSetting.GetQuantityFormatString(0);
            myCostFormatString = myDecimalSetting.GetCostFormatString(0);
            myPriceFormatString = myDecimalSetting.GetSalesPriceFormatString(0);
            myPurchasePriceFormatString = myDecimalSetting.GetPurchasePriceFormatString(0);
            myPercentFormatString = myDecimalSetting.GetPercentFormatString(0);
            myMemberPointFormatString = myDecimalSetting.GetMemberPointFormatString(0);

            mySalesFooter1ParamFormatString = myDecimalSetting.GetSalesFooter1ParamFormatString(0);
            mySalesFooter2ParamFormatString = myDecimalSetting.GetSalesFooter2ParamFormatString(0);
            mySalesFooter3ParamFormatString = myDecimalSetting.GetSalesFooter3ParamFormatString(0);
            myPurchaseFooter1ParamFormatString = myDecimalSetting.GetPurchaseFooter1ParamFormatString(0);
            myPurchaseFooter2ParamFormatString = myDecimalSetting.GetPurchaseFooter2ParamFormatString(0);
            myPurchaseFooter3ParamFormatString = myDecimalSetting.GetPurchaseFooter3ParamFormatString(0);

            // The short date pattern is embedded in composite formats such as "{0:pattern}" in
            // SetFormatString.
            myDateFormatString = GeneralSetting.GetOrCreate(dbSetting).ShortDateFormat;

            // Any failure in the UDF query or while reading its rows is swallowed. The formatter
            // still works for columns added explicitly, but the UDF fields may then be registered
            // only in part.
            try {
                SetupUDFFormat();
            }
            catch { }
        }


        /// <summary>
        /// Registers formats for user-defined fields, table by table in Seq order.
        /// </summary>
        private void SetupUDFFormat() {

            DataTable dt = myDBSetting.GetDataTable("SELECT * FROM UDF ORDER BY TableName, Seq", false);

            foreach (DataRow row in dt.Rows) {
                Field field = new Field(row);
                // Only Date and Decimal UDF types get a format; every other type is skipped.
                if (field.Type == UDFType.Date || field.Type == UDFType.Decimal) {

                    string tableName = row["TableName"].ToString();
                    // The key is the table name joined directly to "UDF_" plus the field name,
                    // with no separator. For example, table "Tbl" and field "Amt" give
                    // "TblUDF_Amt". A binding is formatted only if the last segment of its data
                    // member equals this string.
                    string dbFieldName = "UDF_" + row["FieldName"].ToString();

                    if (field.Type == UDFType.Date) {
                        AddColumnFormat(tableName + dbFieldName, FormatStringType.Date);
                    }
                    else {
                        // The field's decimal scale is stored as NoOfDecimal, and SetFormatString
                        // reads it back for CustomDecimal.
                        AddColumnFormat(tableName + dbFieldName, FormatStringType.CustomDecimal, (short)field.DecimalProperties.Scale);
                    }
                }
            }
        
        
        }

        #endregion

        /// <summary>
        /// Stores a decimal count of 0; only CustomDecimal reads that count.
        /// </summary>
        public void AddColumnFormat(string columnName, FormatStringType formatType) {
            AddColumnFormat(columnName, formatType, 0);
        }
        
        /// <summary>
        /// If the name already exists, the call is ignored, so the first registration wins. UDF
        /// entries added in the constructor therefore take precedence over later calls that use the
        /// same name.
        /// </summary>
        public void AddColumnFormat(string columnName, FormatStringType formatType, Int16 noOfDecimal) {
            if (myDataTable.Rows.Find(columnName) == null) {
                DataRow row = myDataTable.NewRow();
                row["ColumnName"] = columnName;
                row["FormatType"] = (Int16)formatType;
                row["NoOfDecimal"] = noOfDecimal;
                myDataTable.Rows.Add(row);
            }
        }

        /// <summary>
        /// This overload leaves NoOfDecimal unset, so it suits format types that do not read a
        /// decimal count.
        /// </summary>
        public void AddColumnFormat(string[] columnNames, FormatStringType formatType) {
            foreach (string columnName in columnNames) {
                if (myDataTable.Rows.Find(columnName) == null) {
                    DataRow row = myDataTable.NewRow();
                    row["ColumnName"] = columnName;
                    row["FormatType"] = (Int16)formatType;
                    myDataTable.Rows.Add(row);
                }
            }
        }

        /// <summary>
        /// Write-only property. It replaces the quantity format taken from settings, so it must be
        /// set before InitReport to have any effect. The DisplayFixedSizeQuantityDecimal setting is
        /// still respected.
        /// </summary>
        public int QuantityDecimal {
            set {
                myQuantityFormatString = DecimalSetting.BuildNumericFormatString(value, 0, myDecimalSetting.DisplayFixedSizeQuantityDecimal);
            }
        }

        /// <summary>
        /// Rows.Find needs a primary key, so the key is restored if it is missing. Bindings that
        /// already have a format string are left alone, so a second call does not overwrite
        /// anything.
        /// </summary>
        public void InitReport(XtraReport report) {
            if (myDataTable.PrimaryKey.Length == 0) {
                myDataTable.PrimaryKey = new DataColumn[] { myDataTable.Columns["ColumnName"] };            
            }

            foreach (Band band in report.Bands) {
                TraverseBand(band);
            }
        }

        #region Private Methods

        private void TraverseBand(Band band) {
            TraverseControls(band.Controls);
            if (band is DetailReportBand) {
                foreach (Band childBand in ((DetailReportBand)band).Bands) {
                    TraverseBand(childBand);
                }
            }
        }

        /// <summary>
        /// Uses only the last dot-separated segment of the data member. For example,
        /// "Master.Detail.Qty" is looked up as "Qty". Returns an empty string when the name is not
        /// registered or the type has no branch, and callers treat an empty string as "leave
        /// unchanged".
        /// </summary>
        private string SetFormatString(string[] fields) {
            string format = "";

            if (fields.Length != 0) {
                string columnName = fields[fields.Length - 1];

                DataRow row = myDataTable.Rows.Find(columnName);
                if (row != null) {
                    FormatStringType type = (FormatStringType)CYDETOR.Data.Convert.ToInt16(row["FormatType"]);

                    if (type == FormatStringType.Cost) {
                        format = myCostFormatString;
                    }
                    else if (type == FormatStringType.Currency) {
                        format = myCurrencyFormatString;
                    }
                    else if (type == FormatStringType.CurrencyZeroEmpty) {
                        format = myCurrencyZeroEmptyFormatString;
                    }
                    else if (type == FormatStringType.CurrencyZeroDash) {
                        format = myCurrencyZeroDashFormatString;
                    }
                    else if (type == FormatStringType.CurrencyRate) {
                        format = myCurrencyRateFormatString;
                    }
                    else if (type == FormatStringType.SalesFooter1Param) {
                        format = mySalesFooter1ParamFormatString;
                    }
                    else if (type == FormatStringType.SalesFooter2Param) {
                        format = mySalesFooter2ParamFormatString;
                    }
                    else if (type == FormatStringType.SalesFooter3Param) {
                        format = mySalesFooter3ParamFormatString;
                    }
                    else if (type == FormatStringType.PurchaseFooter1Param) {
                        format = myPurchaseFooter1ParamFormatString;
                    }
                    else if (type == FormatStringType.PurchaseFooter2Param) {
                        format = myPurchaseFooter2ParamFormatString;
                    }
                    else if (type == FormatStringType.PurchaseFooter3Param) {
                        format = myPurchaseFooter3ParamFormatString;
                    }
                    else if (type == FormatStringType.Percent) {
                        format = myPercentFormatString;
                    }
                    else if (type == FormatStringType.MemberPoint) {
                        format = myMemberPointFormatString;
                    }
                    else if (type == FormatStringType.Price) {
                        format = myPriceFormatString;
                    }
                    else if (type == FormatStringType.PurchasePrice) {
                        format = myPurchasePriceFormatString;
                    }
                    else if (type == FormatStringType.Quantity) {
                        format = myQuantityFormatString;
                    }
                    else if (type == FormatStringType.Date) {
                        // With a short date pattern of "dd/MM/yyyy", this yields "{0:dd/MM/yyyy}".
                        // The time variants below use 24-hour HH.
                        format =  "{0:" + myDateFormatString + "}";
                    }
                    else if (type == FormatStringType.Time) {
                        format = "{0:HH:mm}";
                    }
                    else if (type == FormatStringType.TimeSecond) {
                        format = "{0:HH:mm:ss}";
                    }
                    else if (type == FormatStringType.DateTime) {
                        // Combines the date pattern with a time, producing "{0:dd/MM/yyyy HH:mm}"
                        // for the same pattern.
                        format = "{0:" + myDateFormatString + " HH:mm}";
                    }
                    else if (type == FormatStringType.DateTimeSecond) {
                        format = "{0:" + myDateFormatString + " HH:mm:ss}";
                    }
                    else if (type == FormatStringType.CustomDecimal) {
                        // Builds the format from the stored decimal count, always with the
                        // fixed-size flag set to true.
                        format = DecimalSetting.BuildNumericFormatString(CYDETOR.Data.Convert.ToInt16(row["NoOfDecimal"]), 0, true);
                    }
                }
            }
            return format;
        }
       
 
        /// <summary>
        /// Handles standalone labels and, inside tables, each cell. Panels are recursed into
        /// separately after the label and table checks.
        /// </summary>
        private void TraverseControls(XRControlCollection collection) {
            foreach (XRControl control in collection) {
                if (control is XRLabel) {
                    XRLabel label = (XRLabel)control;
                    XRBinding textBinding = label.DataBindings["Text"];
                    // Only an empty FormatString is filled, so formats set in the designer are
                    // kept.
                    if (textBinding != null && textBinding.FormatString.Length == 0) {
                        string[] fields = textBinding.DataMember.Split('.');
                        string format = SetFormatString(fields);
                        if (format.Length > 0) {
                            // For a running summary, the displayed text comes from the summary, so
                            // the format has to be set on Summary rather than on the binding.
                            if (label.Summary.Running != SummaryRunning.None) {
                                label.Summary.FormatString = format;
                            }
                            else {
                                textBinding.FormatString = format;
                            }
                        }
                    }
                }
                else if (control is XRTable) {
                    foreach (XRTableRow row in ((XRTable)control).Rows) {
                        foreach (XRTableCell cell in row.Cells) {
                            XRBinding textBinding = cell.DataBindings["Text"];
                            // Same rules as for labels: an empty FormatString is required, and
                            // running summaries take the format on Summary.
                            if (textBinding != null && textBinding.FormatString.Length == 0) {
                                string[] fields = textBinding.DataMember.Split('.');
                                string format = SetFormatString(fields);
                                if (format.Length > 0) {
                                    if (cell.Summary.Running != SummaryRunning.None) {
                                        cell.Summary.FormatString = format;
                                    }
                                    else {
                                        textBinding.FormatString = format;
                                    }
                                }
                            }
                        }
                    }
                }

                if (control is XRPanel) {
                    XRPanel panel = (XRPanel)control;
                    TraverseControls(panel.Controls);
                }
            }
        }

        #endregion
    }
}

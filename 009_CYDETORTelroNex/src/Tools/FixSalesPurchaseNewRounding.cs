/*
 * Recomputes footer and detail tax figures for a fixed list of document tables under the current
 * currency rounding. StartFix opens one transaction and, for each table name, runs InnerFix on the
 * master table and then UpdateDetailRecord on the table with the same name plus DTL. Both steps
 * load rows into a DataTable, edit them in memory, and hand them back through SimpleSaveDataTable
 * with a SELECT naming the target table.
 */
using System.Data.SqlClient;
using System.Data;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Data;


namespace CYDETOR.TelroNex.Tools
{
    public class FixSalesPurchaseNewRounding
    {
        /// <summary>
        /// Fix the currency base on new rounding
        /// </summary>
        public void StartFix(DBSetting dbSetting)
        {

            string[] table = new string[] { "QT", "SO", "DO", "IV", "CS", "CN", "DN",
                                            "DR", "XS", "RQ", "PO", "GR", "PI", "CP",
                                            "PR", "GT", "XP"};

            // All seventeen tables share this transaction. Commit runs only if every table
            // finishes, a SqlException is passed to DataError.HandleSqlException without a commit,
            // and EndTransaction always runs.
            DBSetting newDBSetting = dbSetting.StartTransaction();

            try
            {
                foreach (string tableName in table)
                {
                    InnerFix(newDBSetting, tableName);
                    UpdateDetailRecord(newDBSetting, tableName);
                }

                newDBSetting.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                newDBSetting.EndTransaction();
            }

        }

        public void InnerFix(DBSetting dbSetting, string tableName)
        {
            DataTable dt = GetMaster(dbSetting, tableName);
            OldTaxType dataTaxType = OldTaxType.Create(dbSetting);
            
            foreach (DataRow dr in dt.Rows)
            {
                decimal currRate = Convert.ToDecimal(dr["CurrencyRate"]);
                OldTaxRecord record = null;

                // Each of the three footers gets its tax from CalcTaxAmount on its own type and
                // amount, and a local tax rounded from that tax times CurrencyRate. A null tax
                // type arrives here as an empty string through DBNull.ToString.
                record = dataTaxType.CalcTaxAmount(dr["Footer1TaxType"].ToString(), Convert.ToDecimal(dr["Footer1Amt"]));
                dr["Footer1Tax"] = record.TaxAmount;
                dr["Footer1LocalTax"] = ((BaseDecimalSetting)DecimalSetting.GetOrCreate(dbSetting)).RoundCurrency(record.TaxAmount * currRate);

                record = dataTaxType.CalcTaxAmount(dr["Footer2TaxType"].ToString(), Convert.ToDecimal(dr["Footer2Amt"]));
                dr["Footer2Tax"] = record.TaxAmount;
                dr["Footer2LocalTax"] = ((BaseDecimalSetting)DecimalSetting.GetOrCreate(dbSetting)).RoundCurrency(record.TaxAmount * currRate);

                record = dataTaxType.CalcTaxAmount(dr["Footer3TaxType"].ToString(), Convert.ToDecimal(dr["Footer3Amt"]));
                dr["Footer3Tax"] = record.TaxAmount;
                dr["Footer3LocalTax"] = ((BaseDecimalSetting)DecimalSetting.GetOrCreate(dbSetting)).RoundCurrency(record.TaxAmount * currRate);
	
                // ExTax and LocalExTax take the existing Tax and LocalTax, which this method does
                // not recompute.
                dr["ExTax"] = dr["Tax"];		    
                dr["LocalExTax"] = dr["LocalTax"];
            }
            
            string sql = "select * from " + tableName;
            dbSetting.SimpleSaveDataTable(dt, sql);
            
        }

        public DataTable GetMaster(DBSetting dbSetting, string tableName)
        {
            // Only masters with at least one footer tax type set, or a positive Tax, are loaded,
            // so all other masters keep their stored values.
            string sql = "Select A.* From {0} A Where (A.Footer1TaxType is not null OR A.Footer2TaxType is not null OR A.Footer3TaxType is not null OR A.Tax > 0)";
            sql = string.Format(sql, tableName);
            return dbSetting.GetDataTable(sql,false);
        }

        public void UpdateDetailRecord(DBSetting dbSetting,string tableName)
        {
            
            string sql = string.Format("SELECT A.DtlKey, A.SubTotalExTax, A.SubTotal, A.LocalTax, A.Tax, B.CurrencyRate FROM {0}DTL A, {0} B WHERE A.DocKey=B.DocKey", tableName);
            DataTable dt = dbSetting.GetDataTable(sql,false);
            
            foreach (DataRow dr in dt.Rows)
            {
                // Tax and CurrencyRate are read only to compute LocalTax: Tax 5 at rate 4.2 gives
                // RoundCurrency(21). The save query lists just DtlKey, SubTotalExTax and LocalTax.
                dr["SubTotalExTax"] = dr["SubTotal"];
                dr["LocalTax"] = ((BaseDecimalSetting)DecimalSetting.GetOrCreate(dbSetting)).RoundCurrency(Convert.ToDecimal(dr["Tax"]) * Convert.ToDecimal(dr["CurrencyRate"]));
            }
            
            dbSetting.SimpleSaveDataTable(dt, 
                string.Format("SELECT DtlKey, SubTotalExTax, LocalTax FROM {0}DTL",tableName));
        }
    }
}

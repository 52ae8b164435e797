/*
 * Corrects the sign of the quantity on item serial-number records that belong to stock adjustment
 * lines, with all changes made inside one transaction. StartFix runs two passes in order. The
 * first pass covers adjustment lines with a positive quantity and the second covers negative ones.
 * For each serial-number transaction row, ActualFix expands a single serial number or a From..To
 * range into individual serial numbers and hands each one to InternalFix. InternalFix loads that
 * serial's ITEMSERIALNO row and flips its Qty to match the pass, saving it through SaveSN.
 */
using System;

using System.Text;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.Data;
using CYDETOR.TelroNex.SerialNumber2;
using System.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Fixes
{
    public class FixSerialNumberAdjustmentProblem : BaseFix
    {
        public FixSerialNumberAdjustmentProblem(DBSetting dbSetting) : base(dbSetting, 3) { }

        public override void StartFix()
        {
            // Both passes run on this transaction connection and are committed together after the
            // second pass; EndTransaction runs in the finally block whether or not Commit was
            // reached.
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                SerialNumberHelper helper = new SerialNumberHelper(myDBSetting);
                
                UpdateProgress(0, Localizer.GetString(FixSerialNumAdjProbStringId.StartFix));
                UpdateProgress(1, Localizer.GetString(FixSerialNumAdjProbStringId.StartFixPositive));
                ActualFix(dbSetting, helper, true);
                UpdateProgress(2, Localizer.GetString(FixSerialNumAdjProbStringId.StartFixNegative));
                ActualFix(dbSetting, helper, false);
                
                dbSetting.Commit();

                UpdateProgress(TotalDocCount, Localizer.GetString(FixSerialNumAdjProbStringId.Done));
            }
            finally
            {
                dbSetting.EndTransaction();
            }
        }

        private void ActualFix(DBSetting dbSetting, SerialNumberHelper helper, bool positive)
        {
            // Only serial transactions with DocType 'SA' are read, joined to their ADJDTL line so
            // that the sign of A.Qty can pick the pass.
            string sql = " SELECT * FROM SERIALNOTRANS S INNER JOIN ADJDTL A ON S.DtlKey = A.DtlKey WHERE S.DocType = 'SA'";

            if (positive)
                sql = sql + " AND A.Qty > 0 ";
            else
                sql = sql + " AND A.Qty < 0 ";
            
            DataTable table = dbSetting.GetDataTable(sql, false);

            if (table.Rows.Count == 0)
                return;

            foreach (DataRow row in table.Rows)
            {
                string itemCode = row["ItemCode"].ToString();
                // A Count of 1 means the row holds one serial number in FromSerialNo; any other
                // count is treated as the range FromSerialNo..ToSerialNo.
                if (CYDETOR.Data.Convert.ToDecimal(row["Count"]) == 1)
                {
                    InternalFix(row["FromSerialNo"].ToString(), itemCode, dbSetting, helper, positive);
                }
                else
                {
                    string fromSerialNo = row["FromSerialNo"].ToString();
                    string toSerialNo = row["ToSerialNo"].ToString();

                    long count = SerialNumberHelper.GetCount(fromSerialNo, toSerialNo, true);
                    if (count >= 0)
                    {
                        string prefixNumber = "";
                        string postfixStr = "";
                        long startNumber = 0;

                        SerialNumberHelper.GetPrefixNumberPostfix(fromSerialNo, out prefixNumber, out postfixStr, out startNumber);
                        // The first serial is used exactly as stored. Later ones are rebuilt from
                        // the prefix, startNumber + i and the postfix, at the original string
                        // length; with startNumber 7 and i = 2, number 9 is asked for.
                        for (int i = 0; i < count; i++)
                        {
                            string serialNumber = "";
                            if (i == 0)
                                serialNumber = fromSerialNo;
                            else
                                serialNumber = SerialNumberHelper.GetSNNumberInString(fromSerialNo.Length, prefixNumber, postfixStr, startNumber + i);
                            
                            InternalFix(serialNumber, itemCode, dbSetting, helper, positive);
                        }
                    }
                }
            }
            
            string sqlSave = "SELECT * FROM ASMORDERDTL";
            dbSetting.SimpleSaveDataTable(table, sqlSave);
        }

        /// <summary>
        /// Writes the changed ITEMSERIALNO rows in the table back to the database through the given
        /// connection.
        /// </summary>
        public void SaveSN(DataTable table, DBSetting dbSetting)
        {
            String sSql = "SELECT * FROM ITEMSERIALNO";
            dbSetting.SimpleSaveDataTable(table, sSql);

        }

        /// <summary>
        /// Fixes one serial number. It returns without saving when no ITEMSERIALNO row exists, when
        /// the Qty does not match the pass, or when the serial has more than one transaction.
        /// </summary>
        public  void InternalFix(string sn, string itemCode, DBSetting dbSetting, SerialNumberHelper helper, bool positive)
        {
            DataTable table = helper.GetItemSerialNoTable(sn, itemCode);

            if (table.Rows.Count == 0)
                return;

            // The positive pass only changes records at -1, and the negative pass only changes
            // records at 1, so a second run leaves rows it already fixed untouched.
            if (CYDETOR.Data.Convert.ToDecimal(table.Rows[0]["Qty"]) != -1 && positive) return;
            if (CYDETOR.Data.Convert.ToDecimal(table.Rows[0]["Qty"]) != 1 && !positive) return;

            DataTable dtTransList = helper.GetTransactionList(itemCode, sn);
            // A serial with more than one transaction is left unchanged, so only serials whose
            // sole movement is this adjustment are rewritten.
            if (dtTransList.Rows.Count > 1) return;

            if (positive)
                table.Rows[0]["Qty"] = 1;
            else
                table.Rows[0]["Qty"] = -1;

            SaveSN(table, dbSetting);

        }
    }
}

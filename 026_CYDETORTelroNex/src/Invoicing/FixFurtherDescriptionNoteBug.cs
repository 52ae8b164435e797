/*
 * Converts values in rich-text fields to rich text across 22 document types. For each type,
 * InnerFix loads detail rows whose FurtherDescription, and header rows whose Note, do not begin
 * with a fixed RTF header prefix. It passes each value through Rtf.ToArialRichText and saves the
 * table back. StartFix runs all the types in one transaction, rolls it back and rethrows on any
 * exception, and commits only after the last type.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    public class FixFurtherDescriptionNoteBug
    {
        /// <summary>
        /// Used as a LIKE pattern: the trailing % makes it a prefix test, and the braces and
        /// backslashes have no special meaning in LIKE.
        /// </summary>
        public const string FurtherDescriptionCriteria = @"{\rtf1\ansi\ansicpg1252%";

        /// <summary>
        /// {1} is placed inside the quotes as is, so the pattern must contain no single quote; a
        /// NULL value makes NOT LIKE unknown, so rows with NULL are not loaded.
        /// </summary>
        public const string myFixFurtherSQL = "Select * from {0} where FurtherDescription not like '{1}'";
        public const string myFixNoteSQL = "Select * from {0} where Note not like '{1}'";

        public const string SaveSQL = "Select * from {0}";
        /// <summary>
        /// Denominator for every progress report; the start report is 0, and each of the 22 types
        /// below adds one.
        /// </summary>
        public const int TotalDocCount = 24;

        private UpdateProgressEventHandler myUpdateProgressEvent;

        public FixFurtherDescriptionNoteBug()
        {
        }

        public UpdateProgressEventHandler UpdateProgressEvent {
            get { return myUpdateProgressEvent; }
            set { myUpdateProgressEvent = value; }
        }

        private void UpdateProgress(int val, string msg) {
            if (myUpdateProgressEvent != null) {
                myUpdateProgressEvent(val, TotalDocCount, msg);
            }
        }

        public void StartFix(DBSetting dbSetting)
        {
            // Every InnerFix call shares this one transaction setting.
            DBSetting dbParam = dbSetting.StartTransaction();

            try {
                int charIndex = 0;

                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.StartFix));

                //SalesModule
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.Quotation)));
                InnerFix("QT", dbParam);
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.SalesOrder)));
                InnerFix("SO", dbParam);
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.DeliveryOrder)));
                InnerFix("DO", dbParam);
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.Invoice)));
                InnerFix("IV", dbParam);
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.CashSale)));
                InnerFix("CS", dbParam);
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.CreditNote)));
                InnerFix("CN", dbParam);
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.DebitNote)));
                InnerFix("DN", dbParam);
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.DeliveryReturn)));
                InnerFix("DR", dbParam);
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.CancelSO)));
                InnerFix("XS", dbParam);

                //PurchaseModule
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.RequestForQuotation)));
                InnerFix("RQ", dbParam);
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.PurchaseOrder)));
                InnerFix("PO", dbParam);
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.GoodsReceiveNote)));
                InnerFix("GR", dbParam);
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.PurchaseInvoice)));
                InnerFix("PI", dbParam);
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.CashPurchase)));
                InnerFix("CP", dbParam);
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.PurchaseReturn)));
                InnerFix("PR", dbParam);
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.GoodsReturn)));
                InnerFix("GT", dbParam);
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.CancelPO)));
                InnerFix("XP", dbParam);

                //InventoryModule
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.StockReceive)));
                InnerFix("RCV", dbParam);
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.StockIssue)));
                InnerFix("ISS", dbParam);
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.StockAssembly)));
                InnerFix("ASM", dbParam);
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.StockTransfer)));
                InnerFix("XFER", dbParam);
                this.UpdateProgress(charIndex++, Localizer.GetString(FixesStringId.Fixing, Localizer.GetString(FixesStringId.StockWriteOff)));
                InnerFix("WOFF", dbParam);
                this.UpdateProgress(TotalDocCount, Localizer.GetString(FixesStringId.Done));
                dbParam.Commit();
            } catch (Exception) {
                // The rollback runs before the exception is passed on unchanged, so a failure in
                // any type undoes all earlier types.
                dbParam.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Public; works on any master code whose detail table is named with the DTL suffix, using
        /// the caller's setting without committing.
        /// </summary>
        public void InnerFix(string masterTableName, DBSetting dbSetting)
        {
            //Update DTL
            string detailTableName = masterTableName + "DTL";   
            
            string sql = string.Format(myFixFurtherSQL, detailTableName, FurtherDescriptionCriteria);
            DataTable detailTable = dbSetting.GetDataTable(sql, false);
            // An empty detail result skips only the detail save; the header Note pass below still
            // runs.
            if (detailTable != null && detailTable.Rows.Count > 0)
            {
                foreach (DataRow row in detailTable.Rows)
                {
                    // Each value is read as text and replaced by the converter's output. Rows that
                    // already start with the prefix were never loaded, so running again leaves
                    // them alone.
                    row["FurtherDescription"] = CYDETOR.Misc.Rtf.ToArialRichText(row["FurtherDescription"].ToString());
                }
                sql = string.Format(SaveSQL, detailTableName);
                dbSetting.SimpleSaveDataTable(detailTable, sql);
            }

            //Update Master
            sql = string.Format(myFixNoteSQL, masterTableName, FurtherDescriptionCriteria);
            DataTable masterTable = dbSetting.GetDataTable(sql, false);
            // If the header table has nothing to convert, the method ends without a save.
            if (masterTable == null || masterTable.Rows.Count == 0)
            {
                return;
            }
            foreach (DataRow row in masterTable.Rows) {
                row["Note"] = CYDETOR.Misc.Rtf.ToArialRichText(row["Note"].ToString());
            }
            // The save query names the whole header table, and the loaded rows are written back
            // through it.
            sql = string.Format(SaveSQL, masterTableName);
            dbSetting.SimpleSaveDataTable(masterTable, sql);
        }
    }
}

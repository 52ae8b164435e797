/*
 * Exposes the single master row as typed properties. Getters convert stored values into nullable
 * database wrapper types and setters convert back; quantities and costs are rounded by the
 * command's decimal settings and flags are stored as text. The setters write myRow directly, so
 * setting ItemCode, Qty, AssemblyCost or IsMultilevel raises MasterDataColumnChangeEventHandler.
 * Setting ItemCode, for example, rebuilds the detail lines from the item's BOM.
 */
using System;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using Convert = CYDETOR.Data.Convert;
using Rtf = CYDETOR.Misc.Rtf;
using CYDETOR.TelroNex.Data;

namespace CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder
{
    public partial class StockAssemblyOrder
    {
        #region Master DataRow Property
        
        /// <summary>
        /// Read-only. InternalAddDetail copies this row's DocKey into each new line, and Delete
        /// passes it to the command.
        /// </summary>
        public long DocKey
        {
            get { return Convert.ToInt64(myRow[DALStockAssemblyOrder.DocKey]); }
        }

        /// <summary>
        /// Read-only here. TransferFromSO writes "SO" and the sales order line key, and master
        /// imports never copy these two columns.
        /// </summary>
        public DBString FromDocType
        {
            get { return Convert.ToDBString(myRow[DALStockAssemblyOrder.FromDocType]); }
        }

        public long FromDocDtlKey
        {
            get { return Convert.ToInt64(myRow[DALStockAssemblyOrder.FromDocDtlKey]); }
        }

        public DBString DocNo
        {
            get { return Convert.ToDBString(myRow[DALStockAssemblyOrder.DocNo]); }
            set { myRow[DALStockAssemblyOrder.DocNo] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Stored as boolean text. Setting it expands or flattens BOM sub-items through the master
        /// handler, which does nothing when ItemCode is blank.
        /// </summary>
        public bool IsMultilevel
        {
            get { return Convert.TextToBoolean(myRow[DALStockAssemblyOrder.IsMultilevel]); }
            set { myRow[DALStockAssemblyOrder.IsMultilevel] = Convert.BooleanToText(value); }
        }

        /// <summary>
        /// The setter keeps only the date part, so a value with a time of day is stored at midnight
        /// of that day; an empty value stores DBNull. Save, Edit, UpdateUnitCost and the text
        /// export cast this to DateTime.
        /// </summary>
        public DBDateTime DocDate
        {
            get { return Convert.ToDBDateTime(myRow[DALStockAssemblyOrder.DocDate]); }
            set { if (value.HasValue)
                    myRow[DALStockAssemblyOrder.DocDate] = Convert.ToDBObject(((DateTime) value).Date);
                else
                    myRow[DALStockAssemblyOrder.DocDate] = DBNull.Value;
            }
        }

        public DBString Description
        {
            get { return Convert.ToDBString(myRow[DALStockAssemblyOrder.Description]); }
            set { myRow[DALStockAssemblyOrder.Description] = Convert.ToDBObject(value); }
        }
        
        /// <summary>
        /// Setting it deletes all current detail lines and adds the item's BOM lines through the
        /// master handler, which needs Edit or New mode when the BOM has lines.
        /// </summary>
        public DBString ItemCode
        {
            get { return Convert.ToDBString(myRow[DALStockAssemblyOrder.ItemCode]); }
            set { myRow[DALStockAssemblyOrder.ItemCode] = Convert.ToDBObject(value); }
        }

        public DBString Location
        {
            get { return Convert.ToDBString(myRow[DALStockAssemblyOrder.Location]); }
            set { myRow[DALStockAssemblyOrder.Location] = Convert.ToDBObject(value); }
        }

        public DBString BatchNo
        {
            get { return Convert.ToDBString(myRow[DALStockAssemblyOrder.BatchNo]); }
            set { myRow[DALStockAssemblyOrder.BatchNo] = Convert.ToDBObject(value); }
        }

        public DBString ProjNo
        {
            get { return Convert.ToDBString(myRow[DALStockAssemblyOrder.ProjNo]); }
            set { myRow[DALStockAssemblyOrder.ProjNo] = Convert.ToDBObject(value); }
        }

        public DBString DeptNo
        {
            get { return Convert.ToDBString(myRow[DALStockAssemblyOrder.DeptNo]); }
            set { myRow[DALStockAssemblyOrder.DeptNo] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Rounded to quantity precision before storing. A change rescales top-level detail
        /// quantities and AssemblyCost.
        /// </summary>
        public DBDecimal Qty
        {
            get { return Convert.ToDBDecimal(myRow[DALStockAssemblyOrder.Qty]); }
            set { myRow[DALStockAssemblyOrder.Qty] = myCommand.DecimalSetting.RoundToQuantityDBObject(value); }
        }

        /// <summary>
        /// Maintained by UpdateSubTotal as the sum of top-level line subtotals.
        /// </summary>
        public DBDecimal Total
        {
            get { return Convert.ToDBDecimal(myRow[DALStockAssemblyOrder.Total]); }
        }

        /// <summary>
        /// Rounded to cost precision; a change recomputes NetTotal.
        /// </summary>
        public DBDecimal AssemblyCost
        {
            get { return Convert.ToDBDecimal(myRow[DALStockAssemblyOrder.AssemblyCost]); }
            set { myRow[DALStockAssemblyOrder.AssemblyCost] = myCommand.DecimalSetting.RoundToCostDBObject(value); }
        }

        /// <summary>
        /// Total plus AssemblyCost, written by the master handler whenever either of them changes.
        /// </summary>
        public DBDecimal NetTotal
        {
            get { return Convert.ToDBDecimal(myRow["NetTotal"]); }
        }

        /// <summary>
        /// A value that is present is stored as Arial rich text; an empty one is stored through
        /// ToDBObject.
        /// </summary>
        public DBString Note
        {
            get { return Convert.ToDBString(myRow[DALStockAssemblyOrder.Note]); }
            set { if (value.HasValue)
                    myRow[DALStockAssemblyOrder.Note] = Rtf.ToArialRichText(value);
                else
                    myRow[DALStockAssemblyOrder.Note] = Convert.ToDBObject(value);
            }
        }

        public DBString Remark1
        {
            get { return Convert.ToDBString(myRow[DALStockAssemblyOrder.Remark1]); }
            set { myRow[DALStockAssemblyOrder.Remark1] = Convert.ToDBObject(value); }
        }

        public DBString Remark2
        {
            get { return Convert.ToDBString(myRow[DALStockAssemblyOrder.Remark2]); }
            set { myRow[DALStockAssemblyOrder.Remark2] = Convert.ToDBObject(value); }
        }

        public DBString Remark3
        {
            get { return Convert.ToDBString(myRow[DALStockAssemblyOrder.Remark3]); }
            set { myRow[DALStockAssemblyOrder.Remark3] = Convert.ToDBObject(value); }
        }

        public DBString Remark4
        {
            get { return Convert.ToDBString(myRow[DALStockAssemblyOrder.Remark4]); }
            set { myRow[DALStockAssemblyOrder.Remark4] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Audit fields are read-only here; Save fills LastModified, LastModifiedUserID,
        /// CreatedTimeStamp and CreatedUserID.
        /// </summary>
        public short PrintCount
        {
            get { return Convert.ToInt16(myRow[DALStockAssemblyOrder.PrintCount]); }
        }

        /// <summary>
        /// Set and cleared by CancelDocument and UncancelDocument.
        /// </summary>
        public bool Cancelled
        {
            get { return Convert.TextToBoolean(myRow[DALStockAssemblyOrder.Cancelled]); }
        }

        public DBDateTime LastModified
        {
            get { return Convert.ToDBDateTime(myRow[DALStockAssemblyOrder.LastModified]); }
        }

        public DBString LastModifiedUserID
        {
            get { return Convert.ToDBString(myRow[DALStockAssemblyOrder.LastModifiedUserID]); }
        }

        public DBDateTime CreatedTimeStamp
        {
            get { return Convert.ToDBDateTime(myRow[DALStockAssemblyOrder.CreatedTimeStamp]); }
        }

        public DBString CreatedUserID
        {
            get { return Convert.ToDBString(myRow[DALStockAssemblyOrder.CreatedUserID]); }
        }

        public DBString RefDocNo
        {
            get { return Convert.ToDBString(myRow[DALStockAssemblyOrder.RefDocNo]); }
            set { myRow[DALStockAssemblyOrder.RefDocNo] = Convert.ToDBObject(value); }
        }

        public DBString ExpectedCompletedDate
        {
            get { return Convert.ToDBString(myRow[DALStockAssemblyOrder.ExpectedCompletedDate]); }
            set { myRow[DALStockAssemblyOrder.ExpectedCompletedDate] = Convert.ToDBObject(value); }
        }

        public bool CanSync
        {
            get { return Convert.TextToBoolean(myRow[DALStockAssemblyOrder.CanSync]); }
            set { myRow[DALStockAssemblyOrder.CanSync] = Convert.BooleanToText(value); }
        }

        public DBString ExternalLinkText
        {
            get { return Convert.ToDBString(myRow[DALStockAssemblyOrder.ExternalLink]); }
            set { myRow[DALStockAssemblyOrder.ExternalLink] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Returns a new wrapper on each call, bound to the same ExternalLink column that
        /// ExternalLinkText reads and writes.
        /// </summary>
        public ExternalLink ExternalLink
        {
            get { return new ExternalLink(myRow, DALStockAssemblyOrder.ExternalLink); }
        }

        public DBString SerialNoList
        {
            // Reads the column through ToString, so a database null comes back as an empty string.
            get { return myRow[DALStockAssemblyOrder.SerialNoList].ToString(); }
            set { myRow[DALStockAssemblyOrder.SerialNoList] = Convert.ToDBObject(value); }
        }
        #endregion

    }
}

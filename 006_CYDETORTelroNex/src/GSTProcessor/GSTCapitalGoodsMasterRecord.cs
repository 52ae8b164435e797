/*
 * Record view of a capital goods maintenance document. It wraps the document's master row and
 * keeps an array of the document's valid detail rows. Detail access goes through that array:
 * GetDetailRecord and DetailCount read it. NewDetail asks the document to add a row, then rebuilds
 * the array so the new line is counted. Master columns are read and written directly on the row,
 * and TotalAmount and TotalTax can only be read.
 */
using System;
using System.Data;

using CYDETOR.TelroNex.Data;
using CYDETOR.Misc;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GSTProcessor
{
    public class GSTCapitalGoodsMasterRecord : BaseRecord
    {
        private GSTCapitalGoodsMaintainance myGSTCapitalGoods;
        /// <summary>
        /// Snapshot taken from GetValidDetailRows; it is refreshed only in the constructor and in
        /// NewDetail.
        /// </summary>
        private DataRow[] myDetailRows;

        internal GSTCapitalGoodsMasterRecord(GSTCapitalGoodsMaintainance doc)
            : base(doc.MasterRow)
        {
            myGSTCapitalGoods = doc;
            // Loads the detail snapshot once; rows added to the document by other means will not
            // show up here until NewDetail runs.
            myDetailRows = doc.GetValidDetailRows();
        }

        /// <summary>
        /// Wraps the row at that position in the snapshot; an index outside 0 to DetailCount - 1
        /// makes the array access throw.
        /// </summary>
        public GSTCapitalGoodsDetailRecord GetDetailRecord(int index)
        {
            return new GSTCapitalGoodsDetailRecord(myDetailRows[index]);
        }

        public int DetailCount
        {
            get { return myDetailRows.Length; }
        }

        public GSTCapitalGoodsDetailRecord NewDetail()
        {
            // The document creates the row; when it returns null, no detail is added and the
            // snapshot is left as it is.
            GSTCapitalGoodsMaintainanceDetail detail = myGSTCapitalGoods.AddDetail();
            if (detail == null)
                return null;
            // Rebuilt after adding the row so DetailCount and GetDetailRecord include it; without
            // this the new line would be missing from index access.
            myDetailRows = myGSTCapitalGoods.GetValidDetailRows();
            return new GSTCapitalGoodsDetailRecord(detail.DetailRow);
        }

        public string CapitalCode
        {
            // ToString on a DBNull column gives an empty string, so the getter does not fail on a
            // missing code.
            get { return myRow["CapitalCode"].ToString(); }
            set { myRow["CapitalCode"] = value; }
        }

        public DBString Description
        {
            get { return Convert.ToDBString(myRow["Description"]); }
            set { myRow["Description"] = Convert.ToDBString(value); }
        }

        public DateTime CommenceDate
        {
            get { return Convert.ToDateTime(myRow["CommenceDate"]); }
            // Only the date part is stored, as with the other date setters.
            set { myRow["CommenceDate"] = value.Date; }
        }

        public DateTime DisposalDate
        {
            get { return Convert.ToDateTime(myRow["DisposalDate"]); }
            set { myRow["DisposalDate"] = value.Date; }
        }

        public bool IsLost
        {
            get { return Convert.TextToBoolean(myRow["IsLost"]); }
            set { myRow["IsLost"] = Convert.BooleanToText(value); }
        }

        public string DocumentLink
        {
            get { return myRow["DocumentLink"].ToString(); }
            set { myRow["DocumentLink"] = value; }
        }

        public int NumOfInterval
        {
            get { return Convert.ToInt32(myRow["NumOfInterval"]); }
            set { myRow["NumOfInterval"] = Convert.ToInt32(value); }
        }

        /// <summary>
        /// Read-only here: this class never writes the total columns.
        /// </summary>
        public CYDETOR.Data.DBDecimal TotalAmount
        {
            get { return Convert.ToDBDecimal(myRow["TotalAmount"]); }
        }

        public CYDETOR.Data.DBDecimal TotalTax
        {
            get { return Convert.ToDBDecimal(myRow["TotalTax"]); }
        }

        public DBString FurtherDescription
        {
            get { return Convert.ToDBString(myRow["FurtherDescription"]); }
            // A present value is converted to Arial rich text; an absent one is written through
            // ToDBObject.
            set
            {
                if (value.HasValue)
                    myRow["FurtherDescription"] = Misc.Rtf.ToArialRichText((string)value);
                else
                    myRow["FurtherDescription"] = Convert.ToDBObject(value);
            }
        }
    }    
}

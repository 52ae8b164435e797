/*
 * Presents a consignment's master row plus an array of its valid detail rows, taken from
 * GetValidDetailRows when the record is built. Detail indices refer to that array. NewDetail and
 * successful deletes go through the Consignment and then fetch the array again, while
 * GetDetailRecord and DetailCount only read it.
 */
using CYDETOR.Data;
using System.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.Consignment
{
    public class ConsignmentRecord : ConsignmentCommonMasterRecord
    {
        protected Consignment myConsignment;
        protected DataRow[] myDetailRows;

        public object UserData
        {
            get
            { return this.myConsignment.UserData; }
            set
            { this.myConsignment.UserData = value; }
        }

        internal ConsignmentRecord(Consignment doc)
            : base(doc.MasterRow)
        {
            this.myConsignment = doc;
            this.myDetailRows = doc.GetValidDetailRows();
        }

        /// <summary>
        /// There is no range check here, so an out-of-range index throws the array's
        /// IndexOutOfRangeException, unlike DeleteDetailRecord.
        /// </summary>
        public ConsignmentDetailRecord GetDetailRecord(int index)
        {
            return new ConsignmentDetailRecord((this.myConsignment.Command).DBSetting, this.myDetailRows[index]);
        }

        public ConsignmentDetailRecord NewDetail()
        {
            ConsignmentDetail consignmentDetail = this.myConsignment.AddDetail();
            this.myDetailRows = this.myConsignment.GetValidDetailRows();
            return new ConsignmentDetailRecord((this.myConsignment.Command).DBSetting, consignmentDetail.Row);
        }

        public bool DeleteDetailRecord(int index)
        {
            // With three detail rows, the valid indices are 0 to 2; index 3 throws
            // ArgumentException before anything is deleted.
            if (index < 0 || index >= this.myDetailRows.Length)
                throw new System.ArgumentException("index not in valid range.");
            long dtlKey = Convert.ToInt64(this.myDetailRows[index]["DtlKey"]);
            // A false result leaves the cached array untouched and is passed back to the caller.
            if (!this.myConsignment.DeleteDetail(dtlKey))
                return false;
            this.myDetailRows = this.myConsignment.GetValidDetailRows();
            return true;
        }

        public bool DeleteDetailRecordByDtlKey(long dtlKey)
        {
            if (!this.myConsignment.DeleteDetail(dtlKey))
                return false;
            this.myDetailRows = this.myConsignment.GetValidDetailRows();
            return true;
        }

        public void SetDocNoFormatName(string formatName)
        {
            this.myConsignment.DocNoFormatName = formatName;
        }

        public int DetailCount
        {
            get { return this.myDetailRows.Length; }
        }
    }
}

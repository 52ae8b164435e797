/*
 * Per-document-type counts of transfer links cleared by FixDeletedTransferDocHelper, with
 * TotalCount adding all eight.
 */
namespace CYDETOR.TelroNex.Invoicing
{
    public class FixDeletedTransferDocResult
    {
        public long QTCount = 0L;
        public long SOCount = 0L;
        public long DOCount = 0L;
        public long IVCount = 0L;
        public long RQCount = 0L;
        public long POCount = 0L;
        public long GRCount = 0L;
        public long PICount = 0L;
        /// <summary>
        /// Computed on each read, so it follows any later change to the fields.
        /// </summary>
        public long TotalCount
        {
            get
            {
                return this.QTCount + this.SOCount + this.DOCount + this.IVCount + this.RQCount + this.POCount + this.PICount + this.GRCount;
            }
        }

    }
}

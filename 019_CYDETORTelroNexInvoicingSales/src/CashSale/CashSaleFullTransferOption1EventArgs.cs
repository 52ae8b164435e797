/*
 * Gives handlers a view of one detail row of a cash sale being filled from a source document,
 * along with the source document type and the source detail and master rows. The internal
 * constructor sets the fields once and nothing changes them afterward. DBSetting, MasterRecord and
 * CurrentDetailRecord are worked out from the held CashSale on each read, so every read of a
 * record property constructs a new wrapper object.
 */
using System;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale {
    [Serializable()]
    public class CashSaleFullTransferOption1EventArgs {

        private CashSale myCashSale;
        private DataRow myDetailRow;
        private string myFromDocType;
        private DataRow myFromDetailRow;
        private DataRow myFromMasterRow;

        internal CashSaleFullTransferOption1EventArgs(CashSale doc, DataRow detailRow, string fromDocType,
            DataRow fromDetailRow, DataRow fromMasterRow) {
            this.myCashSale = doc;
            this.myDetailRow = detailRow;
            this.myFromDocType = fromDocType;
            this.myFromDetailRow = fromDetailRow;
            this.myFromMasterRow = fromMasterRow;
        }


        /// <summary>
        /// The current DBSetting
        /// </summary>
        public DBSetting DBSetting {
            get { return myCashSale.Command.DBSetting; }
        }


        /// <summary>
        /// The Current CashSaleRecord
        /// </summary>
        public CashSaleRecord MasterRecord {
            get { return new CashSaleRecord(myCashSale); }
        }


        /// <summary>
        /// The Current CashSaleDetailRecord
        /// </summary>
        public CashSaleDetailRecord CurrentDetailRecord {
            get { return new CashSaleDetailRecord(myDetailRow, myCashSale); }
        }

        /// <summary>
        /// the source document type
        /// </summary>
        public string FromDocType {
            get { return myFromDocType; }
        }


        /// <summary>
        /// the source document detail datarow
        /// </summary>
        public DataRow FromDetailRow {
            // Unlike the current detail, the source rows are handed out as raw DataRow objects and
            // are not wrapped in records.
            get { return myFromDetailRow; }
        }


        /// <summary>
        /// the source document master datarow
        /// </summary>
        public DataRow FromMasterRow {
            get { return myFromMasterRow; }
        }
    }
}

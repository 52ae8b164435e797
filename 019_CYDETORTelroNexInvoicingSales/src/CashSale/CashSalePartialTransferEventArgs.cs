/*
 * Gives handlers one detail row of a cash sale being filled from a source document, along with the
 * source document type and the source detail and master rows. The internal constructor sets all
 * fields once. DBSetting comes from the document's Command on each read. MasterRecord and
 * CurrentDetailRecord construct a new wrapper every time they are read.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale {
    [Serializable()]
    public class CashSalePartialTransferEventArgs {

        private CashSale myCashSale;
        private DataRow myDetailRow;
        private string myFromDocType;
        private DataRow myFromDetailRow;
        private DataRow myFromMasterRow;

        internal CashSalePartialTransferEventArgs(CashSale doc, DataRow detailRow, string fromDocType,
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
            // The source rows are returned as raw DataRow objects, unlike the current detail row,
            // which is wrapped in a record.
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

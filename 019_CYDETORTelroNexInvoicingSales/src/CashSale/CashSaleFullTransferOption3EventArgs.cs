/*
 * Gives handlers the cash sale, one of its detail rows and the source document type, and carries
 * no source rows at all. The internal constructor fixes the fields.
 */
using System;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale {
    [Serializable()]
    public class CashSaleFullTransferOption3EventArgs {

        private CashSale myCashSale;
        private DataRow myDetailRow;
        private string myFromDocType;

        internal CashSaleFullTransferOption3EventArgs(CashSale doc, DataRow detailRow, string fromDocType) {
            this.myCashSale = doc;
            this.myDetailRow = detailRow;
            this.myFromDocType = fromDocType;
        }


        /// <summary>
        /// The current DBSetting
        /// </summary>
        public DBSetting DBSetting {
            // Read through the document's Command on each access instead of being cached.
            get { return myCashSale.Command.DBSetting; }
        }


        /// <summary>
        /// The Current CashSaleRecord
        /// </summary>
        public CashSaleRecord MasterRecord {
            // A new CashSaleRecord is constructed from the held document on each read.
            get { return new CashSaleRecord(myCashSale); }
        }


        /// <summary>
        /// The Current CashSaleDetailRecord
        /// </summary>
        public CashSaleDetailRecord CurrentDetailRecord {
            // Likewise rebuilt on every read from the stored detail row and document.
            get { return new CashSaleDetailRecord(myDetailRow, myCashSale); }
        }

        /// <summary>
        /// the source document type
        /// </summary>
        public string FromDocType {
            get { return myFromDocType; }
        }
    }
}

/*
 * Gives handlers the cash sale, one of its detail rows, the source document type and the source
 * master row, with no source detail row. Only the internal constructor sets the fields. DBSetting
 * is read through the document's Command, and each read of MasterRecord or CurrentDetailRecord
 * constructs a fresh record object.
 */
using System;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale {
    [Serializable()]
    public class CashSaleFullTransferOption2EventArgs {

        private CashSale myCashSale;
        private DataRow myDetailRow;
        private string myFromDocType;
        private DataRow myFromMasterRow;

        internal CashSaleFullTransferOption2EventArgs(CashSale doc, DataRow detailRow, string fromDocType,
            DataRow fromMasterRow) {
            this.myCashSale = doc;
            this.myDetailRow = detailRow;
            this.myFromDocType = fromDocType;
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
            // Two reads give two distinct objects built from the same row and document, so compare
            // their values, not their references.
            get { return new CashSaleDetailRecord(myDetailRow, myCashSale); }
        }

        /// <summary>
        /// the source document type
        /// </summary>
        public string FromDocType {
            get { return myFromDocType; }
        }


        /// <summary>
        /// the source document master datarow
        /// </summary>
        public DataRow FromMasterRow {
            get { return myFromMasterRow; }
        }
    }
}

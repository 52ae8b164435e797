/*
 * Packages one credit note detail row for code that reacts to a full transfer, together with the
 * source document type and the source detail and master rows it is filled from. The internal
 * constructor sets the fields once, and every property is read-only. The record properties wrap
 * the credit note and row afresh on each read.
 */
using System;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.CreditNote
{
    [Serializable]
    public class CreditNoteFullTransferOption1EventArgs
    {
        private CreditNote myCreditNote;
        private DataRow myDetailRow;
        private string myFromDocType;
        private DataRow myFromDetailRow;
        private DataRow myFromMasterRow;

        internal CreditNoteFullTransferOption1EventArgs(CreditNote doc, DataRow detailRow, string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow)
        {
            myCreditNote = doc;
            myDetailRow = detailRow;
            myFromDocType = fromDocType;
            myFromDetailRow = fromDetailRow;
            myFromMasterRow = fromMasterRow;
        }

        public DBSetting DBSetting
        {
            // Read through the credit note's Command on every access rather than stored at
            // construction.
            get { return myCreditNote.Command.DBSetting; }
        }

        public CreditNoteRecord MasterRecord
        {
            get { return new CreditNoteRecord(myCreditNote); }
        }

        public CreditNoteDetailRecord CurrentDetailRecord
        {
            get { return new CreditNoteDetailRecord(myDetailRow, myCreditNote); }
        }

        public string FromDocType
        {
            get { return myFromDocType; }
        }

        public DataRow FromDetailRow
        {
            get { return myFromDetailRow; }
        }

        public DataRow FromMasterRow
        {
            get { return myFromMasterRow; }
        }
    }
}

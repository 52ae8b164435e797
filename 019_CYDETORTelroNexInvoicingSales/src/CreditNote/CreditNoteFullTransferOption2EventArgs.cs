/*
 * Same shape as the option 1 arguments but without a source detail row. It exposes the credit
 * note, the current detail row, the source document type and the source master row, all fixed by
 * the internal constructor.
 */
using System;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.CreditNote
{
    [Serializable]
    public class CreditNoteFullTransferOption2EventArgs
    {
        private CreditNote myCreditNote;
        private DataRow myDetailRow;
        private string myFromDocType;
        private DataRow myFromMasterRow;

        internal CreditNoteFullTransferOption2EventArgs(CreditNote doc, DataRow detailRow, string fromDocType, DataRow fromMasterRow)
        {
            myCreditNote = doc;
            myDetailRow = detailRow;
            myFromDocType = fromDocType;
            myFromMasterRow = fromMasterRow;
        }

        public DBSetting DBSetting
        {
            get { return myCreditNote.Command.DBSetting; }
        }

        public CreditNoteRecord MasterRecord
        {
            // Each read returns a new CreditNoteRecord over the same credit note, so two reads
            // give separate objects.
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

        public DataRow FromMasterRow
        {
            get { return myFromMasterRow; }
        }
    }
}

/*
 * Smallest of the full transfer argument sets: it keeps only the credit note, its current detail
 * row and the source document type, with no source rows. The internal constructor fixes the values
 * once, and they are read back through read-only properties.
 */
using System;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.CreditNote
{
    [Serializable]
    public class CreditNoteFullTransferOption3EventArgs
    {
        private CreditNote myCreditNote;
        private DataRow myDetailRow;
        private string myFromDocType;

        internal CreditNoteFullTransferOption3EventArgs(CreditNote doc, DataRow detailRow, string fromDocType)
        {
            myCreditNote = doc;
            myDetailRow = detailRow;
            myFromDocType = fromDocType;
        }

        public DBSetting DBSetting
        {
            get { return myCreditNote.Command.DBSetting; }
        }

        public CreditNoteRecord MasterRecord
        {
            get { return new CreditNoteRecord(myCreditNote); }
        }

        public CreditNoteDetailRecord CurrentDetailRecord
        {
            // Builds a new detail wrapper from the stored row and credit note on each access.
            get { return new CreditNoteDetailRecord(myDetailRow, myCreditNote); }
        }

        public string FromDocType
        {
            get { return myFromDocType; }
        }
    }
}

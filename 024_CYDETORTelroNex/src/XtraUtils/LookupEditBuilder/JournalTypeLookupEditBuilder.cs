/*
 * Builds a journal-type lookup, either over all journals or limited to journals whose EntryType
 * matches codes derived from a JournalEntryType. Neither constructor turns on caching or names a
 * cache file.
 */
using System.Text;
using System.Data;
using System.Windows.Forms;
using CYDETOR.TelroNex.Common;
using CYDETOR.Localization;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using CYDETOR.TelroNex.XtraUtils;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder
{
    public class JournalTypeLookupEditBuilder : LookupEditBuilderEx
    {
        /// <summary>
        /// Maps the entry type to a fixed list of EntryType codes: PaymentMethod to '0',
        /// JournalEntryOnly to '1', ARInvoiceDN to '2', APBillDN to '3', ARCN to '1' and '2'. Any
        /// other value, including ones not listed, falls into the final else and gets '1' and '3'.
        /// </summary>
        public JournalTypeLookupEditBuilder(JournalEntryType entryType)
        {
            string filter;
            if (entryType == JournalEntryType.PaymentMethod)
                filter = "'0'";
            else if (entryType == JournalEntryType.JournalEntryOnly)
                filter = "'1'";
            else if (entryType == JournalEntryType.ARInvoiceDN)
                filter = "'2'";
            else if (entryType == JournalEntryType.APBillDN)
                filter = "'3'";
            else if (entryType == JournalEntryType.ARCN)
                filter = "'1', '2'";
            else
                filter = "'1', '3'";
            // The code list goes straight into the IN clause; for ARCN the query reads "WHERE
            // EntryType IN ('1', '2')". Only the literals chosen above ever reach it.
            myCmdString = string.Format(@"SELECT JournalType, Description FROM Journal WHERE EntryType IN ({0}) ORDER BY JournalType", filter);
        }

        public JournalTypeLookupEditBuilder()
        {
            myCmdString = @"SELECT JournalType, Description FROM Journal ORDER BY JournalType";
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);

            lookupEdit.DisplayMember = "JournalType";
            lookupEdit.ValueMember = "JournalType";

            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("JournalType", Localizer.GetString(GridColumnStringId.JournalType), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 200));
            lookupEdit.PopupWidth = 300;
        }

        protected override int GetChangeCount()
        {
            // Any change to the Journal table's counter drives refreshes for both the filtered and
            // the unfiltered builder.
            return myChangeCount.GetJournalTypeChangeCount();
        }
    }
}

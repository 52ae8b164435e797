/*
 * Builds the journal type editor on the MaintenanceDialog frame. The constructor names the header
 * table first, then adds the editors in on-screen order, each bound to a column of that table, and
 * fills the entry type lookup from a table built out of EntryTypeEnum. FinishLayout runs last. On
 * OK the frame commits the edit and calls CheckEntry, and it calls SaveEntity only when CheckEntry
 * returns null.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint.JournalType
{
    /// <summary>
    /// Edits one JournalTypeEntity: its code, entry type (the EntryTypeEnum values, shown with the
    /// DialogJournalTypeMaintenanceStringId texts of the same names) and descriptions.
    /// </summary>
    public class DialogJournalTypeMaintenance : MaintenanceDialog
    {
        private JournalTypeEntity myJournalType;
        private DevExpress.XtraEditors.TextEdit txtJournalType;
        private DevExpress.XtraEditors.LookUpEdit luEntryType;

        /// <summary>
        /// Initialize must run before any Add call, because AddEditor binds each editor to
        /// myHeaderTable. FinishLayout must come last, since it sizes the dialog from the rows
        /// already added.
        /// </summary>
        public DialogJournalTypeMaintenance(JournalTypeEntity journalType)
        {
            myJournalType = journalType;
            Initialize(journalType.Command.DBSetting, journalType.JournalTypeTable, Localizer.GetString(GeneralMaintStringId.JournalType));
            txtJournalType = AddTextEdit(Localizer.GetString(GeneralMaintStringId.JournalType), "JournalType");
            luEntryType = AddLookUpEdit(Localizer.GetString(GeneralMaintStringId.EntryType), "EntryType");
            luEntryType.Properties.DataSource = CreateEntryTypeTable();
            // The lookup writes the int in the EntryType column into the row's EntryType field and
            // shows the matching localized Description text.
            luEntryType.Properties.ValueMember = "EntryType";
            luEntryType.Properties.DisplayMember = "Description";
            AddTextEdit(Localizer.GetString(GeneralMaintStringId.Description), "Description");
            AddTextEdit(Localizer.GetString(GeneralMaintStringId.Description) + " 2", "Desc2");
            FinishLayout("JournalType");
        }

        /// <summary>One row per entry type: the stored int and its localized text.</summary>
        internal static DataTable CreateEntryTypeTable()
        {
            DataTable table = new DataTable("EntryType");
            table.Columns.Add("EntryType", typeof(int));
            table.Columns.Add("Description", typeof(string));
            foreach (EntryTypeEnum entryType in Enum.GetValues(typeof(EntryTypeEnum)))
            {
                // Each EntryTypeEnum name must also be a DialogJournalTypeMaintenanceStringId
                // name; otherwise Enum.Parse throws an ArgumentException and the table is never
                // built.
                DialogJournalTypeMaintenanceStringId id = (DialogJournalTypeMaintenanceStringId)Enum.Parse(typeof(DialogJournalTypeMaintenanceStringId), entryType.ToString());
                table.Rows.Add((int)entryType, Localizer.GetString(id));
            }
            return table;
        }

        protected override bool IsModified { get { return myJournalType.IsModified; } }

        protected override string CheckEntry(out Control focus)
        {
            // The code is checked before the entry type, and the first failure is the one
            // reported. A code of only spaces counts as empty.
            if (myJournalType.JournalType.ToString().Trim().Length == 0)
            {
                focus = txtJournalType;
                return Localizer.GetString(GeneralMaintStringId.ErrorEmptyJournalType);
            }
            // A DBNull entry type means no choice was made in the lookup.
            if (myJournalType.Row["EntryType"] == DBNull.Value)
            {
                focus = luEntryType;
                return Localizer.GetString(GeneralMaintStringId.ErrorEmptyEntryType);
            }
            focus = null;
            return null;
        }

        protected override void SaveEntity()
        {
            myJournalType.Save();
        }
    }
}

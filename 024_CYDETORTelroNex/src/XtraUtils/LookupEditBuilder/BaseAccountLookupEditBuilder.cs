/*
 * Base for account lookups that decides which popup column, index 0 or 1, the user searches and
 * sorts by. A database registry value read in SetDBSetting picks the mode. When the editor is
 * closed, a printable keystroke chooses the column, is stored in myKeyChar, and opens the popup.
 * The Popup handler then aligns the popup's sort and auto-search headers with mySearchIndex and
 * replays the stored key into the popup form, so the typed character starts the search there.
 * mySearchIndex is shared by both handlers and by OnColumnHeaderSelected, which updates it when a
 * header in the first two columns is picked; UnlinkEventHandlers detaches what SetupLookupEdit
 * attaches.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.TelroNex.Common;
using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Tax;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.Utils;
using DevExpress.Utils.Drawing;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder
{
    public class BaseAccountLookupEditBuilder : LookupEditBuilderEx
    {
        /// <summary>
        /// Stored in the registry as 0, 1 or 2 in this order; Smart picks column 0 for a digit and
        /// column 1 for any other printable key.
        /// </summary>
        protected enum SearchAccountMode
        {
            Smart,
            AlwaysAccountNo,
            AlwaysDescription
        }

        /// <summary>
        /// Holds Smart until SetDBSetting reads the registry value.
        /// </summary>
        protected SearchAccountMode mySearchAccountMode = SearchAccountMode.Smart;
        /// <summary>
        /// Popup column (0 or 1) used for both sorting and auto-search; written on a keystroke or
        /// header selection, read when the popup opens.
        /// </summary>
        protected int mySearchIndex = 0;
        /// <summary>
        /// Key typed while the popup was closed, waiting to be replayed by the Popup handler;
        /// (char)0 means nothing is pending.
        /// </summary>
        private Char myKeyChar = (char)0;

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);

            // Handlers are attached to the repository item, so they fire for every editor built
            // from it; UnlinkEventHandlers removes these same two.
            lookupEdit.KeyPress += new KeyPressEventHandler(lookupEdit_KeyPress);
            lookupEdit.Popup += new EventHandler(lookupEdit_Popup);
            lookupEdit.Tag = FormControlUtil.RepositoryItemLookUpEditTagMode.Normal;
        }

        public override void SetDBSetting(DBSetting dbSetting)
        {
            base.SetDBSetting(dbSetting);

            int mode = DBRegistry.Create(dbSetting).GetInt32(new CYDETOR.TelroNex.RegistryID.SearchAccountMode());
            // Out-of-range registry values fall back to Smart; for example 5 or -1 becomes 0
            // before the cast.
            if (mode < 0 || mode > 2) mode = 0;
            mySearchAccountMode = (SearchAccountMode)mode;
        }

        public override void UnlinkEventHandlers(RepositoryItemLookUpEdit lookupEdit)
        {
            if (lookupEdit == null)
                return;

            base.UnlinkEventHandlers(lookupEdit);
            // Removal with a fresh delegate works because delegates compare equal on target
            // instance and method.
            lookupEdit.KeyPress -= new KeyPressEventHandler(lookupEdit_KeyPress);
            lookupEdit.Popup -= new EventHandler(lookupEdit_Popup);
        }

        private void lookupEdit_KeyPress(Object sender, KeyPressEventArgs e)
        {
            if (sender is LookUpEdit)
            {
                LookUpEdit popup = sender as LookUpEdit;
                // With the popup already open, only the header indices are realigned; e.Handled
                // stays false, so the popup receives the key itself.
                if (popup.IsPopupOpen)
                {
                    PopupLookUpEditForm popupForm = GetPopupForm(popup);
                    if (popupForm != null)
                    {
                        PopupLookUpEditFormViewInfo vi = GetPopupFormViewInfo(popupForm);
                        if (vi.SortHeaderIndex != mySearchIndex)
                            vi.SortHeaderIndex = mySearchIndex;
                        if (vi.AutoSearchHeaderIndex != mySearchIndex)
                            vi.AutoSearchHeaderIndex = mySearchIndex;
                    }
                }
                else
                {
                    // Control characters such as Backspace or Enter do not open the popup or
                    // change the search column.
                    if (Char.IsControl(e.KeyChar))
                        return;
                    if (mySearchAccountMode == SearchAccountMode.Smart)
                    {
                        // Typing '4' selects column 0 and typing 'c' selects column 1; each branch
                        // also clears the other column's sort order, so only one column sorts.
                        if (Char.IsDigit(e.KeyChar))
                        {
                            mySearchIndex = 0;
                            popup.Properties.AutoSearchColumnIndex = 0;
                            popup.Properties.SortColumnIndex = 0;
                            popup.Properties.Columns[0].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                            popup.Properties.Columns[1].SortOrder = DevExpress.Data.ColumnSortOrder.None;
                        }
                        else
                        {
                            mySearchIndex = 1;
                            popup.Properties.AutoSearchColumnIndex = 1;
                            popup.Properties.SortColumnIndex = 1;
                            popup.Properties.Columns[0].SortOrder = DevExpress.Data.ColumnSortOrder.None;
                            popup.Properties.Columns[1].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                        }
                    }
                    else if (mySearchAccountMode == SearchAccountMode.AlwaysAccountNo)
                    {
                        mySearchIndex = 0;
                        popup.Properties.AutoSearchColumnIndex = 0;
                        popup.Properties.SortColumnIndex = 0;
                        popup.Properties.Columns[0].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                        popup.Properties.Columns[1].SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    }
                    else
                    {
                        mySearchIndex = 1;
                        popup.Properties.AutoSearchColumnIndex = 1;
                        popup.Properties.SortColumnIndex = 1;
                        popup.Properties.Columns[0].SortOrder = DevExpress.Data.ColumnSortOrder.None;
                        popup.Properties.Columns[1].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                    }
                    // The key is marked handled so the editor does not take it as text; the Popup
                    // handler replays it into the popup form.
                    myKeyChar = e.KeyChar;
                    popup.ShowPopup();
                    e.Handled = true;
                }
            }
        }

        private void lookupEdit_Popup(Object sender, EventArgs e)
        {
            // Adjust to correct column search mode
            PopupLookUpEditForm popupForm = GetPopupForm(sender as LookUpEdit);
            PopupLookUpEditFormViewInfo vi = GetPopupFormViewInfo(popupForm);
            if (vi.SortHeaderIndex != mySearchIndex)
                vi.SortHeaderIndex = mySearchIndex;
            if (vi.AutoSearchHeaderIndex != mySearchIndex)
                vi.AutoSearchHeaderIndex = mySearchIndex;

            // The pending key is cleared before replaying, so a later popup opened without a
            // keystroke does not repeat it.
            if (myKeyChar != (char)0)
            {
                Char c = myKeyChar;
                myKeyChar = (char)0;
                popupForm.ProcessKeyPress(new KeyPressEventArgs(c));
            }
        }

        protected override void OnColumnHeaderSelected(int newColumnIndex)
        {
            // Only the first two columns can be search targets; selecting column 2 or beyond
            // leaves mySearchIndex unchanged.
            if (newColumnIndex > 1)
                return;

            mySearchIndex = newColumnIndex;
        }

        /// <summary>
        /// Reads the registry on every call; nothing is cached here.
        /// </summary>
        protected bool IsShowDescription2()
        {
            return DBRegistry.Create(myDBSetting).GetBoolean(new ShowAccountDescription2InLookupEdit());
        }
    }
}

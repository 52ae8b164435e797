/*
 * Builds a fixed dialog in code that lists one SyncProfile for each row of the given table, with
 * the first one selected. OK runs Accept, which keeps the dialog open with an error when nothing
 * is selected or when the profile's outlets have not all synced recently. Otherwise Accept stores
 * the profile and sets DialogResult to OK. Cancel closes the dialog through its own DialogResult
 * and leaves SelectedSyncProfile null.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Tools.ChangeCode
{
    /// <summary>
    /// Asks which POS sync profile a change of code runs on. OK needs a profile whose outlets have
    /// all synced within five days; the profile is then SelectedSyncProfile. Written from its
    /// callers (FormChangeCodeBase, FormChangeSerialNumber, FormSwapUOMRate).
    /// </summary>
    public class FormSyncProfileSelection : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Each item is shown through SyncProfile.ToString.
        /// </summary>
        private ListBox lstProfiles = new ListBox();
        private SyncProfile mySelectedSyncProfile;

        public FormSyncProfileSelection(DataTable syncTable)
        {
            Text = "Sync Profile";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new System.Drawing.Size(360, 260);
            lstProfiles.SetBounds(8, 8, 344, 208);
            Button ok = new Button { Text = "OK" };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            ok.SetBounds(196, 228, 75, 24);
            cancel.SetBounds(277, 228, 75, 24);
            // OK has no DialogResult of its own, so the dialog closes only when Accept sets one.
            ok.Click += delegate { Accept(); };
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.AddRange(new Control[] { lstProfiles, ok, cancel });
            foreach (DataRow row in syncTable.Rows)
                lstProfiles.Items.Add(new SyncProfile(row));
            // An empty table leaves nothing selected, and OK then shows the select-profile error.
            if (lstProfiles.Items.Count > 0)
                lstProfiles.SelectedIndex = 0;
        }

        /// <summary>The profile accepted with OK, else null.</summary>
        public SyncProfile SelectedSyncProfile
        {
            get { return mySelectedSyncProfile; }
        }

        private void Accept()
        {
            SyncProfile profile = lstProfiles.SelectedItem as SyncProfile;
            if (profile == null)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(SyncProfileSelectionStringId.ErrorMessage_SelectSyncProfile));
                return;
            }
            // Checked against the current local time: a last all-outlet sync 6 days ago fails,
            // exactly 5 days ago passes, and a profile with no all-outlet sync (null) always
            // fails.
            if (!profile.IsAllOutletSyncedRecently(DateTime.Now))
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(SyncProfileSelectionStringId.ErrorMessage_LastSuccessedSync));
                return;
            }
            mySelectedSyncProfile = profile;
            DialogResult = DialogResult.OK;
        }
    }
}

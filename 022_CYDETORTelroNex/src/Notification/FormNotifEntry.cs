/*
 * Edits a notification's header, detail and recipients in a dialog driven by NotifEntryPresenter.
 * The recipient checklist is built from NotifDA.GetUsers before the presenter exists. The
 * presenter fills the form through SetDisplay and reads it back through GetInput. Recipients are
 * matched by ID string both ways. Cancel closes through its DialogResult, while OK closes only
 * after the presenter's Save returns true.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Notification
{
    /// <summary>
    /// Entry dialog of a notification (new or edit, opened by NotifMainPresenter): header, detail
    /// and the users and user groups it goes to, checked in a list from NotifDA.GetUsers. OK saves
    /// through NotifEntryPresenter and closes with DialogResult.OK only when the save went
    /// through (e.g. not when no recipient is checked).
    /// </summary>
    public class FormNotifEntry : XtraForm, INotifEntryView
    {
        private readonly NotifEntryPresenter myPresenter;
        private readonly DataTable myUsers;
        private LabelControl lblHeader;
        private TextEdit txtHeader;
        private LabelControl lblDetail;
        private MemoEdit memoDetail;
        private LabelControl lblRecipients;
        private CheckedListBox clbRecipients;
        private SimpleButton sbtnOK;
        private SimpleButton sbtnCancel;

        public FormNotifEntry(DBSetting dbSetting, Notif notif)
        {
            InitializeComponent();
            // The checklist is filled before the presenter is created and initialized, so any
            // SetDisplay it triggers finds items to check.
            myUsers = new NotifDA(dbSetting).GetUsers();
            if (myUsers != null)
            {
                // IsGroup 'T' rows are user groups; they are shown with their ID in brackets.
                foreach (DataRow row in myUsers.Rows)
                {
                    string id = row["ID"].ToString();
                    string text = row["IsGroup"].ToString() == "T"
                        ? string.Format("[{0}] {1}", id, row["Description"])
                        : string.Format("{0} - {1}", id, row["Description"]);
                    // The item keeps the ID apart from the shown text. A group G1 described as
                    // Sales shows "[G1] Sales", and a user U1 shows "U1 - Sales".
                    clbRecipients.Items.Add(new RecipientItem(id, text));
                }
            }
            myPresenter = new NotifEntryPresenter(dbSetting, this, notif);
            myPresenter.Initialize();
        }

        public void SetDisplay(string title, string header, string detail, string[] recipients)
        {
            Text = title;
            txtHeader.Text = header ?? "";
            memoDetail.Text = detail ?? "";
            // A null array checks nothing, and IDs with no matching item are ignored.
            List<string> ids = new List<string>(recipients ?? new string[0]);
            for (int i = 0; i < clbRecipients.Items.Count; i++)
            {
                RecipientItem item = (RecipientItem)clbRecipients.Items[i];
                // Every item is set explicitly, so checks from an earlier SetDisplay are cleared.
                clbRecipients.SetItemChecked(i, ids.Contains(item.Id));
            }
        }

        public void GetInput(out string header, out string detail, out string[] recipients)
        {
            header = txtHeader.Text;
            detail = memoDetail.Text;
            List<string> ids = new List<string>();
            foreach (object checkedItem in clbRecipients.CheckedItems)
                ids.Add(((RecipientItem)checkedItem).Id);
            recipients = ids.ToArray();
        }

        private void sbtnOK_Click(object sender, EventArgs e)
        {
            // When Save returns false the dialog stays open with the input unchanged.
            if (myPresenter.Save())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// A checklist entry that displays its text through ToString while GetInput and SetDisplay
        /// work with Id.
        /// </summary>
        private class RecipientItem
        {
            public readonly string Id;
            private readonly string myText;

            public RecipientItem(string id, string text)
            {
                Id = id;
                myText = text;
            }

            public override string ToString()
            {
                return myText;
            }
        }

        private void InitializeComponent()
        {
            lblHeader = new LabelControl();
            txtHeader = new TextEdit();
            lblDetail = new LabelControl();
            memoDetail = new MemoEdit();
            lblRecipients = new LabelControl();
            clbRecipients = new CheckedListBox();
            sbtnOK = new SimpleButton();
            sbtnCancel = new SimpleButton();
            SuspendLayout();

            lblHeader.Text = "Header";
            lblHeader.Location = new Point(8, 11);
            lblHeader.Name = "lblHeader";
            txtHeader.Location = new Point(80, 8);
            txtHeader.Size = new Size(352, 20);
            txtHeader.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtHeader.Name = "txtHeader";

            lblDetail.Text = "Detail";
            lblDetail.Location = new Point(8, 37);
            lblDetail.Name = "lblDetail";
            memoDetail.Location = new Point(80, 34);
            memoDetail.Size = new Size(352, 150);
            memoDetail.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            memoDetail.Name = "memoDetail";

            lblRecipients.Text = "Recipients";
            lblRecipients.Location = new Point(8, 193);
            lblRecipients.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lblRecipients.Name = "lblRecipients";
            clbRecipients.Location = new Point(80, 190);
            clbRecipients.Size = new Size(352, 120);
            clbRecipients.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            clbRecipients.CheckOnClick = true;
            clbRecipients.IntegralHeight = false;
            clbRecipients.Name = "clbRecipients";

            sbtnOK.Text = "OK";
            sbtnOK.Location = new Point(276, 318);
            sbtnOK.Size = new Size(75, 23);
            sbtnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            sbtnOK.Name = "sbtnOK";
            sbtnOK.Click += new EventHandler(sbtnOK_Click);
            sbtnCancel.Text = "Cancel";
            sbtnCancel.DialogResult = DialogResult.Cancel;
            sbtnCancel.Location = new Point(357, 318);
            sbtnCancel.Size = new Size(75, 23);
            sbtnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            sbtnCancel.Name = "sbtnCancel";

            CancelButton = sbtnCancel;
            ClientSize = new Size(440, 349);
            Controls.Add(lblHeader);
            Controls.Add(txtHeader);
            Controls.Add(lblDetail);
            Controls.Add(memoDetail);
            Controls.Add(lblRecipients);
            Controls.Add(clbRecipients);
            Controls.Add(sbtnOK);
            Controls.Add(sbtnCancel);
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "FormNotifEntry";
            ResumeLayout(false);
        }
    }
}

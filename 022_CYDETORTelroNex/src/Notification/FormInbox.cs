/*
 * Shows the logged-in user's notifications in a read-only grid above a plain-text detail box, and
 * keeps at most one inbox registered in a static field for reuse. Rows come from
 * NotifDA.GetUserNotifList and pass through SetList, which derives a boolean Read column from
 * IsRead and sorts the view newest first. Every focus change calls ShowDetail, which fetches the
 * full notification, turns its HTML detail into text and records the read with AddReadUser.
 * MarkAll walks the same table to add or delete read records after a confirmation. Read flags are
 * kept in myList and committed with AcceptChanges.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.Notification
{
    /// <summary>
    /// The logged-in user's notification inbox (opened from the main menu and from the taskbar
    /// popup of NotifMonitor): the notifications sent to the user or the user's groups
    /// (NotifDA.GetUserNotifList), newest first, unread ones marked. Selecting one shows its
    /// detail and marks it read; all can be marked read or unread at once. One inbox is kept per
    /// program: ShowInbox brings the open one to the front and refreshes it.
    /// </summary>
    public class FormInbox : XtraForm, IInboxView
    {
        /// <summary>
        /// The registered inbox that ShowInbox reuses; OnFormClosed clears it so that a closed form
        /// is never brought back.
        /// </summary>
        private static FormInbox myOpenInbox;

        private readonly DBSetting myDBSetting;
        private readonly string myUserId;
        private DataTable myList;
        private GridControl gridControl1;
        private GridView gridView1;
        private TextBox txtDetail;
        private Panel panelButtons;
        private SimpleButton sbtnRefresh;
        private SimpleButton sbtnMarkAllRead;
        private SimpleButton sbtnMarkAllUnread;
        private SimpleButton sbtnClose;

        /// <summary>Shows the inbox of the logged-in user of this database.</summary>
        public static void ShowInbox(DBSetting dbSetting)
        {
            if (dbSetting == null)
                throw new ArgumentNullException("dbSetting");
            // A new form is built when none is registered, the registered one is disposed, or it
            // was opened for a different DBSetting; an open old form is closed first.
            if (myOpenInbox == null || myOpenInbox.IsDisposed || myOpenInbox.myDBSetting != dbSetting)
            {
                if (myOpenInbox != null && !myOpenInbox.IsDisposed)
                    myOpenInbox.Close();
                myOpenInbox = new FormInbox(dbSetting);
                myOpenInbox.Show();
            }
            else
            {
                // Reuse path: reload so that notifications sent since opening appear, restore from
                // minimized, then bring it to the front.
                myOpenInbox.LoadList();
                if (myOpenInbox.WindowState == FormWindowState.Minimized)
                    myOpenInbox.WindowState = FormWindowState.Normal;
                myOpenInbox.Activate();
            }
        }

        public FormInbox(DBSetting dbSetting)
        {
            if (dbSetting == null)
                throw new ArgumentNullException("dbSetting");
            myDBSetting = dbSetting;
            // Fixed for the form's life; every list load, read record and unread delete uses this
            // user ID.
            myUserId = UserAuthentication.GetOrCreate(dbSetting).LoginUserID;
            InitializeComponent();
            // Must follow InitializeComponent, because SetList and ShowDetail write to the grid
            // and the detail box.
            LoadList();
        }

        public void SetList(DataTable table)
        {
            myList = table;
            if (myList != null)
            {
                // The guard stops a second SetList on the same table from adding the column twice.
                // IsRead 0 gives false, and any value above 0 gives true.
                if (!myList.Columns.Contains("Read"))
                    myList.Columns.Add("Read", typeof(bool));
                foreach (DataRow row in myList.Rows)
                    row["Read"] = CYDETOR.Data.Convert.ToInt32(row["IsRead"]) > 0;
                // Commits the Read values just set, so the table has no pending row changes.
                myList.AcceptChanges();
                // Only the view is sorted; myList.Rows keeps the order the data layer returned.
                myList.DefaultView.Sort = "CreatedTimeStamp DESC";
            }
            gridControl1.DataSource = myList == null ? null : myList.DefaultView;
            // Refreshes the detail for whatever row is focused after rebinding, or clears it when
            // the list is null or empty.
            ShowDetail();
        }

        /// <summary>Index in the list table of the focused notification, or -1.</summary>
        public int GetSelectedRow()
        {
            DataRow row = gridView1.GetFocusedDataRow();
            // IndexOf maps the focused row from the sorted view back to the unsorted table. For
            // example, the newest notification is shown first but may be row 5 of myList.Rows.
            return row == null || myList == null ? -1 : myList.Rows.IndexOf(row);
        }

        private void LoadList()
        {
            try
            {
                SetList(new NotifDA(myDBSetting).GetUserNotifList(myUserId));
            }
            catch (DataAccessException ex)
            {
                // On failure the previously shown list stays bound.
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>Shows the focused notification's detail and marks it read.</summary>
        private void ShowDetail()
        {
            int index = GetSelectedRow();
            if (index < 0)
            {
                txtDetail.Text = "";
                return;
            }
            DataRow listRow = myList.Rows[index];
            // The header, sender, date and detail shown below are read from a fresh GetNotif call
            // by this key on each selection.
            long id = CYDETOR.Data.Convert.ToInt64(listRow["NotificationKey"]);
            try
            {
                NotifDA notifDA = new NotifDA(myDBSetting);
                DataTable notif = notifDA.GetNotif(id);
                // With no row found, the box is cleared and nothing is marked read.
                if (notif == null || notif.Rows.Count == 0)
                {
                    txtDetail.Text = "";
                    return;
                }
                DataRow row = notif.Rows[0];
                txtDetail.Text = Localizer.GetString(FormNotifStringId.FromUser, row["UserName"]) + Environment.NewLine
                    + Localizer.GetString(FormNotifStringId.FromDate, row["CreatedTimeStamp"]) + Environment.NewLine
                    + Environment.NewLine + row["Header"] + Environment.NewLine + Environment.NewLine
                    + ToPlainText(row["Detail"].ToString());
                // Only the first view writes a read record; once Read is true, later focus changes
                // skip AddReadUser.
                if (!(bool)listRow["Read"])
                {
                    notifDA.AddReadUser(id, myUserId);
                    listRow["Read"] = true;
                    listRow.AcceptChanges();
                }
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>The detail is HTML (NotifHelper.BuildHyperlink): shown here as its text.</summary>
        private static string ToPlainText(string html)
        {
            // Breaks become newlines before the other tags are stripped, or the line breaks would
            // be lost. "a<br/>b&amp;c" becomes "a", a newline, then "b&c".
            string text = Regex.Replace(html, @"<br\s*/?>", Environment.NewLine, RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "<[^>]*>", "");
            return System.Net.WebUtility.HtmlDecode(text);
        }

        private void MarkAll(bool read)
        {
            if (myList == null)
                return;
            // The confirmation text depends on the direction being applied.
            string question = Localizer.GetString(read ? InboxPresenterStringId.MarkReadOnAllMessages : InboxPresenterStringId.MarkUnreadOnAllMessages);
            if (!AppMessage.ShowConfirmMessage(question))
                return;
            try
            {
                NotifDA notifDA = new NotifDA(myDBSetting);
                foreach (DataRow row in myList.Rows)
                {
                    // Rows already in the target state are skipped, so no read record is added
                    // twice and no needless delete is sent.
                    if ((bool)row["Read"] == read)
                        continue;
                    long id = CYDETOR.Data.Convert.ToInt64(row["NotificationKey"]);
                    if (read)
                        notifDA.AddReadUser(id, myUserId);
                    else
                        notifDA.DeleteReadUser(id, myUserId);
                    // If a later call throws, rows handled before it keep their new flag, matching
                    // the records already written.
                    row["Read"] = read;
                }
                myList.AcceptChanges();
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            ShowDetail();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The check matters for forms built directly through the public constructor, which are
            // never registered and must not clear another inbox.
            if (myOpenInbox == this)
                myOpenInbox = null;
            base.OnFormClosed(e);
        }

        private SimpleButton NewButton(string name, string text, int left, EventHandler click)
        {
            SimpleButton button = new SimpleButton();
            button.Name = name;
            button.Text = text;
            // Every button is 100 wide at a fixed top of 6; the callers space them 106 apart (8,
            // 114, 220, 326).
            button.SetBounds(left, 6, 100, 23);
            button.Click += click;
            panelButtons.Controls.Add(button);
            return button;
        }

        private void InitializeComponent()
        {
            gridControl1 = new GridControl();
            gridView1 = new GridView();
            txtDetail = new TextBox();
            panelButtons = new Panel();
            SuspendLayout();

            gridControl1.Name = "gridControl1";
            gridControl1.Dock = DockStyle.Top;
            gridControl1.Height = 200;
            gridControl1.MainView = gridView1;
            gridView1.Name = "gridView1";
            gridView1.OptionsBehavior.Editable = false;
            gridView1.OptionsView.ShowGroupPanel = false;
            gridView1.Columns.AddVisible("Read", "Read").Name = "colRead";
            gridView1.Columns.AddVisible("Header", "Header").Name = "colHeader";
            gridView1.Columns.AddVisible("UserName", "From").Name = "colUserName";
            gridView1.Columns.AddVisible("CreatedTimeStamp", "Date").Name = "colCreatedTimeStamp";
            gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(gridView1_FocusedRowChanged);

            txtDetail.Name = "txtDetail";
            txtDetail.Dock = DockStyle.Fill;
            txtDetail.Multiline = true;
            txtDetail.ReadOnly = true;
            txtDetail.ScrollBars = ScrollBars.Vertical;

            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.Height = 35;
            sbtnRefresh = NewButton("sbtnRefresh", "&Refresh", 8, delegate { LoadList(); });
            sbtnMarkAllRead = NewButton("sbtnMarkAllRead", "Mark All &Read", 114, delegate { MarkAll(true); });
            sbtnMarkAllUnread = NewButton("sbtnMarkAllUnread", "Mark All &Unread", 220, delegate { MarkAll(false); });
            sbtnClose = NewButton("sbtnClose", "&Close", 326, delegate { Close(); });

            CancelButton = sbtnClose;
            ClientSize = new Size(560, 420);
            Controls.Add(txtDetail);
            Controls.Add(gridControl1);
            Controls.Add(panelButtons);
            StartPosition = FormStartPosition.CenterScreen;
            Name = "FormInbox";
            Text = "Inbox";
            ResumeLayout(false);
        }
    }
}

/*
 * Collects the SMTP and message settings in a two-column form and, when Send is clicked, copies
 * them into one BatchMail and runs its send inside the click handler. Either public constructor
 * first runs the private one, which builds the BatchMail and the controls, and then stores what
 * the send will use: a BatchMailEntity list, or a data set with its name-report list. Progress and
 * status lines come back through the delegate that SendBatch installs, and the failed account
 * numbers are appended once the send returns.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Report.BatchMail
{
    /// <summary>
    /// Asks for the mail server, sender, subject and message, then sends the batch through
    /// BatchMail, showing each job's progress and the accounts that failed.
    /// </summary>
    public class FormBatchMail : Form
    {
        private readonly BatchMail myBatchMail;
        /// <summary>
        /// Set, together with myNameReportList, only by the data-set constructor; both stay null
        /// when the entity constructor is used.
        /// </summary>
        private readonly object mySendDataSet;
        private readonly List<NameReportEntity> myNameReportList;
        /// <summary>
        /// Set only by the entity constructor; SendBatch tests it for null to choose which Send
        /// overload runs.
        /// </summary>
        private readonly List<BatchMailEntity> myBatchMailEntity;
        private readonly TextBox myHost = new TextBox(), myPort = new TextBox(), myUserName = new TextBox(), myPassword = new TextBox();
        private readonly TextBox myFromName = new TextBox(), myFromEmail = new TextBox(), mySubject = new TextBox(), myMessage = new TextBox();
        private readonly CheckBox myEnableSsl = new CheckBox();
        private readonly TextBox myStatus = new TextBox();
        private readonly ProgressBar myProgress = new ProgressBar();

        public FormBatchMail(object sendDataSet, List<NameReportEntity> nameReportList, DBSetting dbSetting, BatchMail.DataSetInfo dsInfo, string reportName)
            : this(dbSetting, dsInfo, reportName)
        {
            mySendDataSet = sendDataSet;
            myNameReportList = nameReportList;
        }

        public FormBatchMail(List<BatchMailEntity> batchMailEntity, DBSetting dbSetting, BatchMail.DataSetInfo dsInfo, string reportName)
            : this(dbSetting, dsInfo, reportName)
        {
            myBatchMailEntity = batchMailEntity;
        }

        private FormBatchMail(DBSetting dbSetting, BatchMail.DataSetInfo dsInfo, string reportName)
        {
            myBatchMail = new BatchMail(dbSetting, dsInfo);
            Text = "Batch Mail - " + reportName;
            Width = 520;
            Height = 560;
            myPort.Text = "25";
            myPassword.UseSystemPasswordChar = true;
            mySubject.Text = reportName;
            myMessage.Multiline = true;
            myMessage.Height = 80;
            myEnableSsl.Text = "Use SSL";
            myStatus.Multiline = true;
            myStatus.ReadOnly = true;
            myStatus.ScrollBars = ScrollBars.Vertical;
            myStatus.Height = 120;

            // The panel has two columns, a fixed 110-pixel caption column and the rest, and no row
            // count is set, so each label and control pair from AddRow fills one row and rows
            // appear in call order.
            TableLayoutPanel panel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110));
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            AddRow(panel, "SMTP server", myHost);
            AddRow(panel, "Port", myPort);
            AddRow(panel, "User name", myUserName);
            AddRow(panel, "Password", myPassword);
            AddRow(panel, "", myEnableSsl);
            AddRow(panel, "From name", myFromName);
            AddRow(panel, "From email", myFromEmail);
            AddRow(panel, "Subject", mySubject);
            AddRow(panel, "Message", myMessage);
            AddRow(panel, "", myProgress);
            AddRow(panel, "Status", myStatus);
            Button send = new Button { Text = "Send" };
            send.Click += delegate { SendBatch(); };
            AddRow(panel, "", send);
            Controls.Add(panel);
        }

        private static void AddRow(TableLayoutPanel panel, string caption, Control control)
        {
            // Fill docking stretches the control across its cell, so the text boxes widen with the
            // form.
            control.Dock = DockStyle.Fill;
            panel.Controls.Add(new Label { Text = caption, Dock = DockStyle.Fill });
            panel.Controls.Add(control);
        }

        private void SendBatch()
        {
            int port;
            // Only the host and the port are checked. A blank host, or a port that int.TryParse
            // rejects such as "25a", stops the send, while " 25 " passes because the default
            // number style allows surrounding spaces.
            if (myHost.Text.Trim().Length == 0 || !int.TryParse(myPort.Text, out port))
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage("Please enter the SMTP server and port.");
                return;
            }
            myBatchMail.FromUserName = myFromName.Text;
            myBatchMail.FromEmail = myFromEmail.Text;
            myBatchMail.Subject = mySubject.Text;
            myBatchMail.Message = myMessage.Text;
            // Installed before each send. It sets the bar's maximum to totalCount, at least 1, so
            // 0 jobs gives a maximum of 1, and clamps the value to that maximum: currentCount 7 of
            // totalCount 5 shows 5 of 5, since ProgressBar rejects a Value above Maximum.
            myBatchMail.UpdateProgressDelegate = delegate(int currentCount, int totalCount, string currentState, string addToStatus)
            {
                myProgress.Maximum = Math.Max(totalCount, 1);
                myProgress.Value = Math.Min(currentCount, myProgress.Maximum);
                if (!string.IsNullOrEmpty(addToStatus))
                    myStatus.AppendText(addToStatus + Environment.NewLine);
                // DoEvents lets the bar and the status box repaint while the send holds the UI
                // thread inside the click handler.
                System.Windows.Forms.Application.DoEvents();
            };
            BatchMail.SmtpInfo smtp = new BatchMail.SmtpInfo(myHost.Text.Trim(), port, 100000, myUserName.Text, myPassword.Text, myEnableSsl.Checked);
            if (myBatchMailEntity != null)
                myBatchMail.Send(myBatchMailEntity, smtp);
            else
                myBatchMail.Send(mySendDataSet, myNameReportList, smtp);
            // Whatever Send left in FailAccNoList is joined on one line, so two accounts A1 and B2
            // give "Failed: A1, B2".
            if (myBatchMail.FailAccNoList.Count > 0)
                myStatus.AppendText("Failed: " + string.Join(", ", myBatchMail.FailAccNoList.ToArray()) + Environment.NewLine);
        }
    }
}

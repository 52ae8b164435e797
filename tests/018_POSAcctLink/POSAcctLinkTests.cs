using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using POSAcctLink;
using Xunit;

namespace Tests.POSAcctLink
{
    /// <summary>
    /// The POS account link's export window (018) through its own controls, on the sample that
    /// tests/018_POSAcctLink/sample.sh makes (the README's sample): a POS database on this machine's
    /// Firebird 3 server and its POSAcctLink.ini, whose account book (SQL Server on this machine) does
    /// not answer. Each message box is answered with OK and kept as "caption: text".
    /// </summary>
    public class POSAcctLinkTests : IDisposable
    {
        private readonly string myDir = Path.Combine(Path.GetTempPath(), "posacct-" + Guid.NewGuid().ToString("N"));
        private readonly List<string> myMessages = new List<string>();
        private readonly frm_Export myForm;

        public POSAcctLinkTests()
        {
            var sample = Path.Combine(Root(), "tests/018_POSAcctLink/sample.sh");
            using (var p = Process.Start(new ProcessStartInfo("bash", "\"" + sample + "\" \"" + myDir + "\"") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true }))
            {
                p.BeginOutputReadLine();
                var error = p.StandardError.ReadToEnd();
                p.WaitForExit();
                Assert.True(p.ExitCode == 0, error);
            }
            Shared.pAcctIniPath = Path.Combine(myDir, "POSAcctLink.ini");
            Shared.FireBird_CougStk_con = Shared.FireBird_CougApp_con = Shared.FireBird_CougSys_con = Shared.FireBird_AR_con = null;
            myForm = Answer(() => { var form = new frm_Export(); form.Show(); return form; });
        }

        public void Dispose()
        {
            myForm.Dispose();
            foreach (var con in new[] { Shared.FireBird_CougStk_con, Shared.FireBird_CougApp_con, Shared.FireBird_CougSys_con, Shared.FireBird_AR_con })
                con.Dispose();
            FbConnection.ClearAllPools();
            try { Directory.Delete(myDir, true); } catch { }
        }

        private static string Root()
        {
            for (var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); d != null; d = d.Parent)
                if (File.Exists(Path.Combine(d.FullName, "tests/018_POSAcctLink/sample.sh")))
                    return d.FullName;
            throw new FileNotFoundException("tests/018_POSAcctLink/sample.sh");
        }

        /// <summary>Runs action on this thread, answering each message box with OK.</summary>
        private T Answer<T>(Func<T> action)
        {
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in new ArrayList(Application.OpenForms))
                    {
                        // Mono's MessageBox form keeps its text in this field.
                        var text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        if (text == null || !box.Visible)
                            continue;
                        myMessages.Add(box.Text + ": " + text.GetValue(box));
                        box.DialogResult = DialogResult.OK;
                    }
                };
                timer.Start();
                return action();
            }
        }

        private void Click(string button) => Answer(() => { Get<Button>(button).PerformClick(); return 0; });

        /// <summary>The window's controls are its private fields.</summary>
        private T Get<T>(string field) => (T)typeof(frm_Export).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(myForm);

        private DataGridView Sales => Get<DataGridView>("dgSales");

        private string[] Listed => Sales.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["S_STORE_FROM"].Value + " " + r.Cells["S_ID"].Value + " " + ((DateTime)r.Cells["S_DATE"].Value).ToString("yyyy-MM-dd")).ToArray();

        private void SearchCashSales(DateTime from, DateTime to)
        {
            Get<CheckBox>("chkSales_DocDate").Checked = true;
            Get<DateTimePicker>("dtpSales_1").Value = from;
            Get<DateTimePicker>("dtpSales_2").Value = to;
            Click("btnSales_Search");
        }

        private object Scalar(string sql)
        {
            using (var con = new FbConnection(new FbConnectionStringBuilder { DataSource = "localhost", Database = Path.Combine(myDir, "POS.FDB"), UserID = "SYSDBA", Password = "masterkey" }.ToString()))
            using (var cmd = new FbCommand(sql, con))
            {
                con.Open();
                return cmd.ExecuteScalar();
            }
        }

        [Fact]
        public void CashSalesSearchListsTheDayClosingsInTheRange()
        {
            // The window came up on the sample's settings without a message (no connection string error).
            Assert.Empty(myMessages);
            Assert.True(Get<RadioButton>("rbtnSales_Cash").Checked);

            // Closings not yet exported, with sales, in stores that send cash sales ('M' for SLSTRN).
            SearchCashSales(new DateTime(2024, 3, 4), new DateTime(2024, 3, 6));
            Assert.Equal(new[] { "HQ T1 2024-03-04", "HQ T1 2024-03-05", "BR1 T1 2024-03-06" }, Listed);
            Assert.Equal("Total 3 Records", Get<Label>("lblTotalRec").Text);

            // The store ticked with none chosen matches no store.
            Get<CheckBox>("chkSales_Store").Checked = true;
            Get<ComboBox>("cbSales_Store").SelectedIndex = -1;
            Click("btnSales_Search");
            Assert.Empty(Listed);
            Assert.Equal("Total 0 Records", Get<Label>("lblTotalRec").Text);

            // A range ending before it starts holds no day.
            Get<CheckBox>("chkSales_Store").Checked = false;
            SearchCashSales(new DateTime(2024, 3, 6), new DateTime(2024, 3, 4));
            Assert.Empty(Listed);
            Assert.Equal("Total 0 Records", Get<Label>("lblTotalRec").Text);
            Assert.Empty(myMessages);
        }

        [Fact]
        public void CreditNoteSearchListsTheReturnsInTheDateRange()
        {
            // A posted delivery return ('DR', negative quantity) of store HQ on 5 March.
            Scalar("INSERT INTO STK_MLEDGER VALUES ('D0002', 'HQ', '', 'DR-0001', '2024-03-05', 'D', 'DR', 'P', 'F', 'F', 'CN-0001', -1, -3.00, -50.00, -53.00, -40.00, -40.00, 'C001', '', 0, 'Return from Kedai Ali', '')");
            Get<RadioButton>("rbtnSales_CN").Checked = true;

            SearchCashSales(new DateTime(2024, 3, 4), new DateTime(2024, 3, 6));
            Assert.Equal(new[] { "HQ D0002 2024-03-05" }, Listed);
            Assert.Empty(myMessages);
        }

        [Fact]
        public void ExportWithoutTheAccountBookReportsTheErrorAndChangesNothing()
        {
            SearchCashSales(new DateTime(2024, 3, 4), new DateTime(2024, 3, 6));
            ((DataGridViewCheckBoxCell)Sales.Rows[0].Cells[0]).Value = true;

            Click("btnExport");

            // The account book's login fails: the exporter's error message, no success.
            Assert.StartsWith("Operation Aborted: ", myMessages.First());
            Assert.DoesNotContain(myMessages, m => m.Contains("Successful"));
            // Nothing is marked exported, and the search that follows lists the same closings.
            Assert.Equal(1, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM POS_CLOSEINFO WHERE CI_EXPORT_ACCT = 'T'")));
            Assert.Equal(0, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM POS_SALES WHERE SALES_EXPORT_ACCT = 'T'")));
            Assert.Equal(0, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM POS_SALESDTL WHERE SALES_EXPORT_ACCT = 'T'")));
            Assert.Equal(new[] { "HQ T1 2024-03-04", "HQ T1 2024-03-05", "BR1 T1 2024-03-06" }, Listed);
        }
    }
}

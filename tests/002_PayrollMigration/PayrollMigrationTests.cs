/*
 * Runs the payroll migration window end to end. Each test builds a Firebird database from the
 * Source table list and opens a fresh FormMain. It then calls the form's private steps and click
 * handlers by reflection and checks the form's DataSet, its grid models and what the local payroll
 * API server received. Run puts a SynchronizationContext on the test thread, so the awaits in the
 * form's async handlers resume there, and it pumps posted work and window messages until every
 * started handler has ended. A timer in Run answers modal dialogs. Open performs the login, load
 * and compare sequence most tests start from, and Dispose releases the form, the server, the
 * pooled connections and the database file.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using CYDETOR.Application;
using FirebirdSql.Data.FirebirdClient;
using Newtonsoft.Json.Linq;
using PayrollApi;
using TelroNex.Payroll.Migration;
using TelroNex.Payroll.Migration.Models;
using Xunit;
using MappingType = TelroNex.Payroll.Migration.Models.MappingType;

namespace Tests.PayrollMigration
{
    /// <summary>
    /// The payroll migration through FormMain's own steps, from a small payroll database on the Firebird 3
    /// server of this machine (tests/002_PayrollMigration/firebird.sh) to the payroll API stand-in
    /// (stubs/PayrollApi). Each test has its own database, its own form and its own service, always at the
    /// same address: HttpClientHelper keeps its one client (base address and key) for the whole process once
    /// a login succeeded, and the program has no logout.
    /// </summary>
    [Collection("PayrollApi")]
    public partial class PayrollMigrationTests : IDisposable
    {
        /// <summary>
        /// Pay periods are yyyymm integers: P1 is January and P2 February of the current year, so
        /// the seeded pay, loan and receipt rows always fall in the year being migrated.
        /// </summary>
        private static readonly int Y = DateTime.Today.Year, P1 = Y * 100 + 1, P2 = Y * 100 + 2;
        /// <summary>
        /// Static and computed once, so every test instance's server listens on the same prefix
        /// that HttpClientHelper keeps.
        /// </summary>
        private static readonly string Prefix = "http://localhost:" + FreePort() + "/";

        // The source database: table, columns ("NAME" varchar, "NAME:t" with t = i integer, s smallint,
        // n numeric, d date, x long text, b blob), then rows giving values for the first columns.
        private static readonly object[][] Source =
        {
            T("PROFILE", "COMPANYNAME REGNO PAYROLLSETTING:x ADDRESS1 ADDRESS2 ADDRESS3 ADDRESS4 PHONE1 PHONE2 FAX1 CONTACTPERSON CONTACTICNO CONTACTDEPARTMENT CONTACTPOSITION REMARK BIZNATURE EPFNO CURRENCYCODE SOCSONO TAXNO EMPLOYERFILENO TAXBRANCH TAXADDR1 TAXADDR2 TAXADDR3 TAXADDR4 EPFADDR1 EPFADDR2 EPFADDR3 EPFADDR4 SOCSOADDR1 SOCSOADDR2 SOCSOADDR3 SOCSOADDR4 YEAROFSERVICEFROM:s ROUNDUPENTITLETO:n LEAVECALCMETHOD:s HRDF:n DAYOFSERVICE:s",
                R("SAMPLE SDN BHD", "123456-A", X("WorkHourPerDay=8|Contribution=" + X("TransType=B|EPF=TRUE|SOCSO=TRUE|TAX=TRUE", "TransType=O|EPF=TRUE|SOCSO=TRUE|TAX=TRUE")), "Lot 1", "Jalan 2")),
            T("DEPT", "DEPTCODE DESCRIPTION", R("ADM", "Administration"), R("SAL", "Sales")),
            T("RACE", "RACE DESCRIPTION", R("M", "Malay")),
            T("BANK", "BANKCODE BANKNAME BANKACCNO ECPDETAIL:x", R("MBB", "Maybank Berhad", "5140-0001", X("ADDR1=1 Jalan Tun|ADDR2=Kuala Lumpur"))),
            T("EPF", "EPFCODE DESCRIPTION EMPLOYEESHARETYPE EMPLOYEESHARE:n EMPLOYERSHARETYPE EMPLOYERSHARE:n EMPLOYERSHARE2:n", R("EPF11", "Standard", "P", 11m, "P", 13m, 12m)),
            T("ALLOWANCE", "CODE DESCRIPTION EPF SOCSO TAX", R("TRV", "Travel", "T", "F", "T")),
            T("DEDUCTION", "CODE DESCRIPTION EPF SOCSO TAX", R("CAN", "Canteen", "F", "F", "F")),
            T("EMPLOYEE", "EMPNO NAME DEPTCODE RACE LEAVEGROUP EPFCODE BANKCODE BANKACCNO NEWICNO SEX MARITALSTATUS JOINDATE:d BASICSALARY:n PAYHRDF EMPLOYED ALLOWANCE:x DEDUCTION:x JOBTITLE PASSPORTNO IMMIGRATIONNO EMPLOYEEDISABLED ADDR1 ADDR2 ADDR3 ADDR4 PHONENO MOBILENO CONFIRMDATE:d RESIGNDATE:d DOB:d EASERIALNO TAXNO TAXBRANCH SOCSONO EPFNO NK INITIAL SPOUSENAME WIFEWORKING SPOUSEADDRESS1 SPOUSEADDRESS2 SPOUSEADDRESS3 SPOUSEADDRESS4 SPOUSEPHONENO SPOUSETAXNO SPOUSEICNO SPOUSEDISABLED TAXDEDUCTCHILD:n NOTE DIRECTORFEE:n ASN:n TABUNGHAJI:n ZAKAT:n DIRECTOR PAYEIS EMPTYPE:s SOCSO_EMPSTATUS PHOTO:b",
                R("E001", "Ali bin Abu", "ADM", "M", "STAFF", "EPF11", "MBB", "1122-3344", "800101-14-5555", "M", "M", new DateTime(Y - 2, 3, 1), 3000m, "T", "T",
                  X("Code=TRV|Description=Travel|Amount=150|EPF=TRUE|SOCSO=FALSE|TAX=TRUE"), X("Code=CAN|Description=Canteen|Amount=20|EPF=FALSE|SOCSO=FALSE|TAX=FALSE"))),
            T("LEAVETYPE", "LEAVETYPE DESCRIPTION ADDTOUNPAID LIMITED", R("AL", "Annual leave", "F", "T"), R("MC", "Medical leave", "F", "T")),
            T("LEAVEGROUP", "LEAVEGROUP LEAVETYPE YEARSERVICE:i DAYSENTITLED:n", R("STAFF", "AL", 2, 14m), R("STAFF", "AL", 0, 18m), R("STAFF", "BF", 0, 5m), R("STAFF", "MC", 0, 14m)),
            T("PRTRANS", "EMPNO PRPERIOD:i TRANSDATE:d TRANSTYPE PRTYPE:s AMOUNT:n PRTRANS_KEY:i DETAIL:x",
                R("E001", P1, D(1, 31), "B", 1, 3000m, 1),
                R("E001", P1, D(1, 31), "A", 1, 200m, 2, X("Code=TRV|Amount=200|EPF=TRUE|SOCSO=FALSE|TAX=TRUE|IsFixed=TRUE|TaxExemptedRule=R1")),
                R("E001", P1, D(1, 31), "D", 1, 120m, 3, X("Code=CAN|Amount=20|EPF=FALSE|SOCSO=FALSE|TAX=FALSE|IsFixed=TRUE", "Code=LN|Amount=100|EPF=FALSE|SOCSO=FALSE|TAX=FALSE|IsFixed=TRUE")),
                R("E001", P1, D(1, 31), "E", 1, 330m, 4),
                R("E001", P1, D(1, 31), "J", 1, 50m, 5),
                R("E001", P1, D(1, 31), "K", 1, 500m, 7, X("VOLA=300")),
                R("E001", P1, D(1, 31), "K2", 1, 200m, 8),
                R("E001", P1, D(1, 31), "PA", 1, 0m, 6, X("PayEPF=true|PayTax=true|PayrollSetting=" + X("Contribution=" + X("TRANSTYPE=FH|Tax=true|EPF=true|SOCSO=true", "TRANSTYPE=B|Tax=true|EPF=true|SOCSO=true"))))),
            T("PREV_PRTRANS", "EMPNO PRPERIOD:i TRANSDATE:d TRANSTYPE AMOUNT:n PREV_PRTRANS_KEY:i DETAIL:x", R("E001", P1, null, "J", 30m, 1)),
            T("TAXEXEMPTEDTRANS", "ISPREVPRTRANS PRTRANS_KEY:i RULE AMOUNT:n", R("F", 2, "R1", 50m)),
            T("PCBRECEIPT", "PRPERIOD:i RECEIPTNO RECEIPTDATE:d AMOUNT:n", R(P1, "PCB-001", D(2, 10), 50m), R((Y - 1) * 100 + 12, "PCB-OLD", new DateTime(Y - 1, 12, 10), 40m), R(P2)),
            T("CP38RECEIPT", "PRPERIOD:i RECEIPTNO RECEIPTDATE:d AMOUNT:n", R(P1, "CP-001", D(2, 12), 25m)),
            T("LEAVETRANS", "EMPNO LEAVETYPE SUBTYPE TRANSDATE:d DAYS:n NOTE",
                R("E001", "AL", "FD", D(2, 3), 1m, "Family trip"), R("E001", "AL", "BF", D(1, 1), 3m), R("E001", "MC", "FH", D(3, 4), 0.5m), R("E001", "AL", "EN", D(1, 1), 14m)),
            T("LOAN", "LOAN_KEY:i EMPNO REMARK LOANAMT:n TOTALREPAYMENTAMT:n STARTDATE:d LASTPAYMENTDATE:d DEDUCTION_ID", R(1, "E001", "Car loan", 1200m, 100m, D(1, 1), D(1, 31), "LN")),
            T("LOANDTL", "LOAN_KEY:i PERIOD:i REPAYMENTAMT:n PRTRANS_KEY:i PAYROLLDEDUCTION_KEY:i", R(1, P1, 100m, 3, 3), R(1, P2, 100m, null, 0)),
        };

        // The kinds the comparison marks row by row (pay records are marked on their grid's models).
        private static readonly MappingModel[] Compared = { MappingModels.Department, MappingModels.Bank, MappingModels.EPF, MappingModels.Allowance, MappingModels.Deduction, MappingModels.LeaveType,
            MappingModels.LeaveGroup, MappingModels.Employee, MappingModels.LeaveTrans, MappingModels.Loan, MappingModels.PCBReceipt, MappingModels.CP38Receipt };

        /// <summary>
        /// A new server for each test, so its lists and request log start over; the tests expect it
        /// to offer company C1 and banks B1 and B2.
        /// </summary>
        private readonly PayrollApiServer myApi = new PayrollApiServer(Prefix);
        /// <summary>
        /// A unique file in the temp folder for each test; CreateDatabase makes it and Dispose
        /// deletes it.
        /// </summary>
        private readonly string myDb = Path.Combine(Path.GetTempPath(), "payroll_" + Guid.NewGuid().ToString("N") + ".fdb");
        /// <summary>
        /// Texts of the message boxes Run answered, in the order they appeared.
        /// </summary>
        private readonly List<string> myMessages = new List<string>();
        private readonly FormMain myForm;

        public PayrollMigrationTests()
        {
            // Set for the whole process before the form is built.
            OEM.SetCurrentOEM(new OEM("Sample Software Ltd.", "TelroNex Payroll Migration", "Payroll Migration"));
            myApi.Start();
            // A test that switches the server in the form sets this back to Prefix afterwards.
            HttpClientHelper.ServerUrl = Prefix;
            // ServerType=0 selects a Firebird server connection rather than the embedded engine.
            Environment.SetEnvironmentVariable("FIREBIRD_SERVER", "DataSource=localhost;Port=3050;ServerType=0");
            myForm = new FormMain();
            // Shown so its controls exist and are visible, as the focus changes and grid hit tests
            // in the other test files need.
            myForm.Show();
            // Every login in these tests uses this key unless a test replaces it.
            Get<Control>("txtAPIKey").Text = "TEST-KEY";
        }

        public void Dispose()
        {
            myForm.Dispose();
            myApi.Dispose();
            // Pooled connections keep the database file open; clearing every pool lets the delete
            // succeed, and a delete that still fails is ignored.
            FbConnection.ClearAllPools();
            try { File.Delete(myDb); } catch { }
        }

        /// <summary>
        /// One Source entry: the table name, its column specs split on spaces, and its rows.
        /// </summary>
        private static object[] T(string table, string columns, params object[][] rows) => new object[] { table, columns.Split(' '), rows };
        private static object[] R(params object[] values) => values;
        /// <summary>
        /// A date in the current year, so the rows match P1 and P2.
        /// </summary>
        private static DateTime D(int month, int day) => new DateTime(Y, month, day);

        /// <summary>An XML table as the payroll database keeps it: one ROW a string, its attributes "name=value|...".</summary>
        private static string X(params string[] rows) => "<DATAPACKET><ROWDATA>" + string.Concat(rows.Select(r => "<ROW " + string.Join(" ",
            r.Split('|').Select(a => a.Substring(0, a.IndexOf('=')) + "=\"" + SecurityElement.Escape(a.Substring(a.IndexOf('=') + 1)) + "\"")) + "/>")) + "</ROWDATA></DATAPACKET>";

        /// <summary>
        /// Port 0 makes the OS assign a free loopback port; it is read and then released for the
        /// server to bind.
        /// </summary>
        private static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>Creates the source database from Source, then runs the given statements.</summary>
        private void CreateDatabase(params string[] sql)
        {
            // Type letters used in Source; a column without one becomes VARCHAR(100).
            var types = new Dictionary<string, string> { { "i", "INTEGER" }, { "s", "SMALLINT" }, { "n", "NUMERIC(15,2)" }, { "d", "DATE" }, { "x", "VARCHAR(4000)" }, { "b", "BLOB" } };
            // Creates the file with 8192-byte pages and forced writes, and overwrites any existing
            // file.
            FbConnection.CreateDatabase(new FbConnectionStringBuilder { DataSource = "localhost", Database = myDb, UserID = "SYSDBA", Password = "masterkey" }.ToString(), 8192, true, true);
            using (var db = FirebirdDBSetting.Create(myDb))
            {
                foreach (var t in Source)
                {
                    var columns = ((string[])t[1]).Select(c => c.Split(':')).ToList();
                    db.ExecuteNonQuery($"CREATE TABLE {t[0]} ({string.Join(", ", columns.Select(c => c[0] + " " + (c.Length > 1 ? types[c[1]] : "VARCHAR(100)")))})");
                    // A row may give fewer values than its table has columns, and only the first
                    // row.Length columns are inserted, with the rest left NULL. For example, R(P2)
                    // in PCBRECEIPT fills only PRPERIOD, which gives an empty receipt; a null
                    // value goes in as DBNull.
                    foreach (var row in (object[][])t[2])
                        db.ExecuteNonQuery($"INSERT INTO {t[0]} ({string.Join(", ", columns.Take(row.Length).Select(c => c[0]))}) VALUES ({string.Join(", ", row.Select(v => "?"))})",
                            row.Select(v => (object)new FbParameter { Value = v ?? DBNull.Value }).ToArray());
                }
                // Extra statements run after every table is filled, so they can update or copy the
                // seeded rows.
                foreach (var s in sql) db.ExecuteNonQuery(s);
            }
        }

        /// <summary>The test's thread as the form's UI thread: runs what the form posts back, counts its running async void handlers.</summary>
        private sealed class UiThread : SynchronizationContext
        {
            /// <summary>
            /// Callbacks the form's awaits post back to this context; Run executes them on the test
            /// thread.
            /// </summary>
            public readonly ConcurrentQueue<Action> Posted = new ConcurrentQueue<Action>();
            /// <summary>
            /// The async void machinery calls OperationStarted when such a method starts and
            /// OperationCompleted when it ends, so a nonzero count means a handler is still
            /// running.
            /// </summary>
            public int Handlers;
            public override void Post(SendOrPostCallback d, object state) => Posted.Enqueue(() => d(state));
            public override void OperationStarted() => Interlocked.Increment(ref Handlers);
            public override void OperationCompleted() => Interlocked.Decrement(ref Handlers);
            /// <summary>
            /// Returns itself, so any copy of the context still feeds the same queue and counter.
            /// </summary>
            public override SynchronizationContext CreateCopy() => this;
        }

        /// <summary>
        /// Calls one of the form's methods (a step or a button's handler) as its UI thread would and waits until
        /// it and all it started have ended. Each dialog is answered: by answer, else a message box (its text goes
        /// to myMessages) with OK and another form with Cancel.
        /// </summary>
        private void Run(Func<Form, DialogResult> answer, string method, params object[] args)
        {
            // The previous context is restored in finally, so code that runs later on this thread
            // is unaffected.
            var context = SynchronizationContext.Current;
            var ui = new UiThread();
            SynchronizationContext.SetSynchronizationContext(ui);
            // A WinForms timer ticks while messages are pumped on this thread, including inside a
            // dialog's own modal loop, so dialogs are answered while ShowDialog blocks the
            // handler.
            using (var timer = new System.Windows.Forms.Timer { Interval = 20 })
            {
                timer.Tick += (s, e) =>
                {
                    // ToList takes a copy because setting DialogResult closes forms and so changes
                    // OpenForms during the loop; forms owned by other threads are skipped.
                    foreach (var dialog in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(w => w.Modal && w.Visible && !w.InvokeRequired).ToList())
                    {
                        // A form is treated as a message box only when it has Mono's private
                        // msgbox_text field.
                        var text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        if (text != null) myMessages.Add((string)text.GetValue(dialog));
                        // Setting DialogResult ends the dialog's modal loop. When an answer
                        // function is given, its result is used for every dialog, message boxes
                        // included. Without one, a message box gets OK and any other form gets
                        // Cancel.
                        dialog.DialogResult = answer?.Invoke(dialog) ?? (text != null ? DialogResult.OK : DialogResult.Cancel);
                    }
                };
                timer.Start();
                try
                {
                    // The method is found by name among FormMain's private instance methods and
                    // may return a Task or void.
                    var result = typeof(FormMain).InvokeMember(method, BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.NonPublic, null, myForm, args);
                    Action work;
                    // Loops until the returned Task, if there is one, has completed, no async void
                    // handler is running and nothing is queued; a void result counts as completed.
                    // For example, a click handler that awaits a request returns void but raises
                    // Handlers to 1, and only its posted continuation brings the count back to 0.
                    while (!((result as Task)?.IsCompleted ?? true) || ui.Handlers > 0 || !ui.Posted.IsEmpty)
                    {
                        while (ui.Posted.TryDequeue(out work)) work();
                        // Pumps window messages, so the answering timer ticks and the controls
                        // update between the steps.
                        System.Windows.Forms.Application.DoEvents();
                        Thread.Sleep(5);
                    }
                    (result as Task)?.GetAwaiter().GetResult();
                }
                finally { SynchronizationContext.SetSynchronizationContext(context); }
            }
        }

        private void Run(string method, params object[] args) => Run(null, method, args);

        /// <summary>
        /// A click calls the handler named after the button plus "_Click", with a null sender and
        /// EventArgs.Empty.
        /// </summary>
        private void Click(string button, Func<Form, DialogResult> answer = null) => Run(answer, button + "_Click", null, EventArgs.Empty);

        /// <summary>FormMain's state and controls are its private fields.</summary>
        private T Get<T>(string field) => (T)typeof(FormMain).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(myForm);

        /// <summary>
        /// The form's working data: Table looks a mapping model's table up by the model's name.
        /// </summary>
        private DataSet Data => Get<DataSet>("myDataSet");

        private DataTable Table(MappingModel model) => Data.Tables[model.Name];

        /// <summary>
        /// The one record in a server list whose field key equals value; Single throws when there
        /// are none or more than one.
        /// </summary>
        private JObject Posted(string list, string key, string value) => myApi.List(list).Single(w => (string)w[key] == value);

        /// <summary>
        /// What the user does first: log in (the service's only company is picked), browse the source database
        /// (the browse button's steps after its file dialog), compare.
        /// </summary>
        private void Open(params string[] sql)
        {
            // The given statements change the database before the form first reads it.
            CreateDatabase(sql);
            Click("sbtnLogin");
            Run("LoginByAPIKeyAsync", myDb);
            Run("GetCompanyListByDatabaseAsync", myDb);
            Click("sbtnCompareData");
        }

        [Fact]
        public void ConnectsToTheSourceDatabaseAndReadsEveryKind()
        {
            // Only the database step runs, with no login, and it must still produce every mapping
            // table and fill the From boxes from PROFILE.
            CreateDatabase();
            Run("ProcessDBFileAsync", myDb);
            Assert.All(MappingModels.All, m => Assert.NotNull(Table(m)));
            Assert.Equal(2, Table(MappingModels.Department).Rows.Count);
            Assert.Equal("Ali bin Abu", Table(MappingModels.Employee).Rows[0]["NAME"]);
            Assert.Equal(("SAMPLE SDN BHD", "123456-A"), (Get<Control>("txtFromCompanyName").Text, Get<Control>("txtFromRegNo").Text));
        }

        [Fact]
        public void LoadsTheSourceDataIntoWhatTheServiceTakes()
        {
            CreateDatabase();
            Click("sbtnLogin");
            Run("GetCompanyListByDatabaseAsync", myDb);
            // The company comes from the service's list, and its id and name go to the login user
            // and to the To box.
            Assert.Equal(("C1", "SAMPLE SDN BHD"), (Get<AspNetUserModel>("myAspNetLoginUser").CompanyId, Get<Control>("txtToCompanyName").Text));
            // Leave group rows become a group with tiers of years of service; BF gives the brought-forward cap.
            var tiers = Data.Tables["LeaveGroupDTL"].AsEnumerable().Select(r => $"{r["LEAVETYPE"]} {r["YearFrom"]}-{r["YearTo"]} {r["DAYSENTITLED"]:0} {r["BFMaxDays"]}");
            // STAFF's AL rows with years 2 and 0 become 0-2 at 14 days and, with 0 as the open
            // top, 2-99 at 18. The BF row's 5 days is the cap on that top tier, and MC's single
            // row spans 0-99.
            Assert.Equal(new[] { "AL 0-2 14 ", "AL 2-99 18 5", "MC 0-99 14 " }, tiers);
            Assert.Single(Table(MappingModels.LeaveGroup).Rows);
            // Only this year's receipts and leave, without entitlements and empty receipts.
            Assert.Equal("PCB-001", Table(MappingModels.PCBReceipt).AsEnumerable().Single()["RECEIPTNO"]);
            // The EN row's 14 days is left out.
            Assert.Equal(new[] { "BF", "FD", "FH" }, Table(MappingModels.LeaveTrans).AsEnumerable().Select(r => (string)r["SUBTYPE"]).OrderBy(s => s));
            // The employee's TRV allowance and CAN deduction, read from the EMPLOYEE XML columns.
            Assert.Equal(2, Data.Tables["RecurringPayrollItem"].Rows.Count);
            // One pay record a period: salary 3000 + allowance 200 (50 of it tax exempt) + benefits in kind 200 taxable;
            // EPF 330, PCB 50, canteen 20 and the loan's 100 deducted.
            var pay = Assert.Single(Get<List<PRTransGridViewModel>>("myPRTransGridViewModels"));
            // Gross 3200 is basic 3000 plus allowance 200. Chargeable 3350 is 3200 minus 50 exempt
            // plus 200 in kind. Total deductions of 500 are EPF 330 plus PCB 50 plus the D row's
            // 120, and net pay 2700 is 3200 minus 500. The 120 splits into a loan of 100 and a
            // deduction of 20.
            Assert.Equal((3200m, 3350m, 500m, 2700m, 100m, 20m), (pay.GrossPay, pay.PCBChargeableAmt.Value, pay.TotalDeduction, pay.NetPay, pay.Loan.Value, pay.Deduction.Value));
            // The benefit's amount 300 is VOLA in the K row's detail; the test expects 200 as its
            // effective amount.
            Assert.Equal((300m, 200m), (pay.PRBIKs.Single().Amount.Value, pay.PRBIKs.Single().EffectiveAmount.Value));
            // The PREV_PRTRANS J row of 30 becomes the PCB of the previous-value record.
            Assert.Equal(30m, Assert.Single(Get<List<PRTransGridViewModel>>("myPreviousPRTransGridViewModels")).PCB);
        }

        [Fact]
        public void LeaveTiersFollowTheYearsOfServiceWhateverTheirOrderAndAnEmptyOneIsZero()
        {
            // Adds an AL row at 1 year and turns the 0-year AL and BF rows into NULL. The expected
            // tiers show each row's years as the tier's upper bound, with NULL as the open top:
            // rows 1, 2 and NULL give 0-1 at 10, 1-2 at 14 and 2-99 at 18.
            CreateDatabase("INSERT INTO LEAVEGROUP VALUES ('STAFF', 'AL', 1, 10)", "UPDATE LEAVEGROUP SET YEARSERVICE = NULL WHERE YEARSERVICE = 0 AND LEAVETYPE IN ('AL', 'BF')");
            Run("ProcessDBFileAsync", myDb);
            var tiers = Data.Tables["LeaveGroupDTL"].AsEnumerable().Select(r => $"{r["LEAVETYPE"]} {r["YearFrom"]}-{r["YearTo"]} {r["DAYSENTITLED"]:0} {r["BFMaxDays"]}");
            Assert.Equal(new[] { "AL 0-1 10 ", "AL 1-2 14 ", "AL 2-99 18 5", "MC 0-99 14 " }, tiers);
        }

        [Fact]
        public void ComparesEachKindWithTheServiceAndSelectsWhatIsNew()
        {
            // A service department with the same code ADM makes the source's ADM EXISTED, linked
            // to DE9 and unticked; SAL has no match, so it is NEW and ticked.
            myApi.List("DepartmentList").Add(new JObject { ["DepartmentId"] = "DE9", ["Code"] = "ADM", ["Description"] = "Admin" });
            Open();
            var departments = Table(MappingModels.Department).AsEnumerable().ToDictionary(r => (string)r["DEPTCODE"]);
            Assert.Equal(("EXISTED", "DE9", false), ((string)departments["ADM"]["ADDUPDATE"], (string)departments["ADM"]["EXISTINGCODE"], (bool)departments["ADM"]["SELECT"]));
            Assert.Equal(("NEW", true), ((string)departments["SAL"]["ADDUPDATE"], (bool)departments["SAL"]["SELECT"]));
            // The bank is matched to the service's bank by name; the company profile then goes up again.
            Assert.Equal(("UPDATE", "B1"), ((string)Table(MappingModels.Bank).Rows[0]["ADDUPDATE"], (string)Table(MappingModels.Bank).Rows[0]["EXISTINGCODE"]));
            Assert.Equal("UPDATE", Table(MappingModels.CompanyProfile).Rows[0]["ADDUPDATE"]);
            // Skip(2) leaves out Department and Bank, which are checked above; every other
            // compared kind is all NEW and ticked against the empty service.
            foreach (var m in Compared.Skip(2))
                Assert.All(Table(m).AsEnumerable(), r => Assert.Equal(("NEW", true), ((string)r["ADDUPDATE"], (bool)r["SELECT"])));
            Assert.Equal("NEW", Assert.Single(Get<List<PRTransGridViewModel>>("myPRTransGridViewModels")).ADDUPDATE);
            // The grid is bound to the DataSet table itself, so edits in the grid reach the rows
            // that Table returns.
            Assert.Same(Table(MappingModels.Employee), Get<DevExpress.XtraGrid.GridControl>("grdEmployee").DataSource);
            Assert.Empty(Get<List<InvalidLocalCode>>("myInvalidLocalCodes"));
        }

        [Fact]
        public void MasterDataWaitsForEveryBankToBeMapped()
        {
            // A bank whose name the service lacks needs mapping, so migrating the master data
            // stops with one message and sends no import and no company edit.
            Open("INSERT INTO BANK (BANKCODE, BANKNAME, BANKACCNO) VALUES ('XYZ', 'Unknown Bank', '999')");
            var unknown = Table(MappingModels.Bank).Rows[1];
            Assert.Equal("MAPPING REQUIRED", unknown["ADDUPDATE"]);
            Click("sbtnMigrateMasterData");
            Assert.Equal("Please map every selected bank to a bank of the payroll service.", Assert.Single(myMessages));
            Assert.Equal("Bank mapping required.", unknown["ErrorMessage"]);
            Assert.DoesNotContain(myApi.Requests, r => r.StartsWith("Import") || r == "EditCompanyDetail");
        }

        [Fact]
        public void AnUnknownPayrollItemCodeIsMappedBeforeMigrating()
        {
            myApi.List("AllowanceList").Add(new JObject { ["AllowanceId"] = "AL9", ["Code"] = "MEAL", ["Description"] = "Meal" });
            // The employee's allowance names OLD, which neither the source's ALLOWANCE table nor
            // the service knows, so the comparison lists it as an invalid code of type EA.
            Open("UPDATE EMPLOYEE SET ALLOWANCE = '" + X("Code=OLD|Description=Old item|Amount=50|EPF=TRUE|SOCSO=TRUE|TAX=TRUE") + "'");
            var invalid = Assert.Single(Get<List<InvalidLocalCode>>("myInvalidLocalCodes"));
            Assert.Equal(("EA", "OLD"), (invalid.ItemType, invalid.CurrentCode));
            // Cancelled: nothing goes up.
            Click("sbtnMigrateMasterData");
            Assert.DoesNotContain(myApi.Requests, r => r.StartsWith("Import"));
            // Mapped to the service's MEAL allowance: the employee's recurring item goes up with it.
            Click("sbtnMigrateMasterData", dialog => { ((FormInvalidLocalCode)dialog).InvalidLocalCodes.ForEach(c => c.NewCode = "AL9"); return DialogResult.OK; });
            Assert.Equal("AL9", (string)Posted("EmployeeList", "Code", "E001")["RecurringPayrollItem"][0]["PayrollItemTypeId"]);
        }

        [Fact]
        public void MigratesTheMasterData()
        {
            Open();
            Click("sbtnMigrateMasterData");
            var company = myApi.List("CompanyDetail").Single();
            // Address lines are joined with single spaces, and the two empty ADDRESS3 and ADDRESS4
            // leave two trailing spaces: "Lot 1" + " " + "Jalan 2" + " " + "" + " " + "".
            Assert.Equal(("SAMPLE SDN BHD", "Lot 1 Jalan 2  "), ((string)company["Company"]["CompanyName"], (string)company["Company"]["Address"]));
            // The bank's address joins ADDR1 and ADDR2 from ECPDETAIL.
            Assert.Equal(("B1", "5140-0001", "1 Jalan Tun Kuala Lumpur"), ((string)company["CompanyBankItem"][0]["BankId"], (string)company["CompanyBankItem"][0]["AccountNo"], (string)company["CompanyBankItem"][0]["Address"]));
            // PAYROLLSETTING holds contribution rows of types B and O, but only B is expected.
            Assert.Equal("B", (string)Assert.Single(company["CompanyContributionSettingItem"])["ContributionSettingId"]);
            Assert.Equal(new[] { "ADM", "SAL" }, myApi.List("DepartmentList").Select(d => (string)d["Code"]));
            var leaveTypes = myApi.List("LeaveTypeList").ToDictionary(l => (string)l["Code"], l => (string)l["LeaveTypeId"]);
            var group = Posted("EmployeeGroupList", "Title", "STAFF");
            // Three tiers, two AL and one MC, each pointing at the id the service gave that leave
            // type.
            Assert.Equal(new[] { leaveTypes["AL"], leaveTypes["AL"], leaveTypes["MC"] }, group["LeaveGroupDTLs"].Select(d => (string)d["LeaveTypeId"]));
            // The employee refers to what went up before it.
            var employee = Posted("EmployeeList", "Code", "E001");
            Assert.Equal((string)Posted("DepartmentList", "Code", "ADM")["DepartmentId"], (string)employee["DepartmentId"]);
            Assert.Equal((string)Posted("EPFList", "Code", "EPF11")["EPFId"], (string)employee["EPFId"]);
            Assert.Equal((string)group["EmployeeGroupId"], (string)employee["EmployeeGroupId"]);
            Assert.Equal(("B1", "1122-3344"), ((string)employee["EmployeeBankItem"][0]["BankId"], (string)employee["EmployeeBankItem"][0]["AccountNo"]));
            Assert.Equal(new[] { (string)Posted("AllowanceList", "Code", "TRV")["AllowanceId"], (string)Posted("DeductionList", "Code", "CAN")["DeductionId"] },
                employee["RecurringPayrollItem"].Select(i => (string)i["PayrollItemTypeId"]));
            // The id the service gave the employee is written back into the row's EXISTINGCODE.
            Assert.Equal((string)employee["EmployeeId"], Table(MappingModels.Employee).Rows[0]["EXISTINGCODE"]);
        }

        [Fact]
        public void AnInactiveEmployeeWhoResignsAfterTheLastPayrollGoesUpAsActive()
        {
            // EMPLOYED is F, but the resign date in June comes after the January payroll P1.
            Open($"UPDATE EMPLOYEE SET EMPLOYED = 'F', RESIGNDATE = '{Y}-06-30'");
            Click("sbtnMigrateMasterData");
            Assert.True((bool)Posted("EmployeeList", "Code", "E001")["IsActive"]);
        }

        [Fact]
        public void MigratesTheTransactions()
        {
            Open();
            Click("sbtnMigrateMasterData");
            Click("sbtnMigrateTransaction");
            string employee = (string)Table(MappingModels.Employee).Rows[0]["EXISTINGCODE"], annual = (string)Table(MappingModels.LeaveType).Rows[0]["EXISTINGCODE"];
            var leave = myApi.List("LeaveTransList").ToDictionary(l => (string)l["Reason"] ?? "half day");
            // FullDays is a JSON array, held as text, of the days taken.
            Assert.Equal((employee, annual, $"[\"{Y}-02-03T00:00:00\"]"), ((string)leave["Family trip"]["EmployeeId"], (string)leave["Family trip"]["LeaveTypeId"], (string)leave["Family trip"]["FullDays"]));
            // The FH half day is sent as 9:00 to 12:59:59 on its date.
            Assert.Equal((D(3, 4).AddHours(9), D(3, 4).AddHours(13).AddSeconds(-1)), ((DateTime)leave["half day"]["FromHr"], (DateTime)leave["half day"]["ToHr"]));
            var carried = myApi.List("CFLeaveList").Single();
            // The BF row's 3 days become a carry-forward in period P1.
            Assert.Equal((annual, P1, 3m), ((string)carried["LeaveTypeId"], (int)carried["Period"], (decimal)carried["CFDays"]));
            // The current pay record and the previous-value one are told apart by IsPreviousValue.
            var pay = myApi.List("YTDPRTransList").ToDictionary(p => (bool)p["IsPreviousValue"]);
            Assert.Equal((employee, 2700m, 100m), ((string)pay[false]["EmployeeId"], (decimal)pay[false]["NetPay"], (decimal)pay[false]["Loan"]));
            Assert.Equal(((string)Posted("AllowanceList", "Code", "TRV")["AllowanceId"], "VOLA"), ((string)pay[false]["PRAllowance"][0]["AllowanceId"], (string)pay[false]["PRBIK"][0]["BIKId"]));
            Assert.Equal((employee, 30m, DateTime.Today), ((string)pay[true]["EmployeeId"], (decimal)pay[true]["PCB"], (DateTime)pay[true]["Date"]));
            // The loan's paid instalment points at the pay record it was deducted in.
            var loan = myApi.List("LoanList").Single();
            Assert.Equal((employee, 1200m), ((string)loan["EmployeeId"], (decimal)loan["LoanAmt"]));
            // The P1 instalment's PRTRANS_KEY 3 links it to the posted pay record; the unpaid P2
            // instalment, whose key is NULL, gets no pay record id and no paid amount.
            Assert.Equal(new[] { (string)pay[false]["PRTransId"], null }, loan["LoanDTLs"].Select(d => (string)d["PrtansId"]));
            Assert.Equal(new decimal?[] { 100m, null }, loan["LoanDTLs"].Select(d => (decimal?)d["PaidAmt"]));
        }

        [Fact]
        public void ALoanWithoutALastPaymentDateGoesUpWithToday()
        {
            Open("UPDATE LOAN SET LASTPAYMENTDATE = NULL");
            Click("sbtnMigrateMasterData");
            Click("sbtnMigrateTransaction");
            Assert.Equal(DateTime.Today, (DateTime)myApi.List("LoanList").Single()["LastPaymentDate"]);
        }

        [Fact]
        public void MigratesTheReceipts()
        {
            Open();
            Click("sbtnMigrateOthers");
            // Only this year's numbered receipts go up: last December's PCB-OLD and P2's empty
            // receipt are absent.
            Assert.Equal(new[] { "PCB PCB-001 50", "CP38 CP-001 25" }, myApi.List("ReceiptList").Select(r => $"{r["ReceiptType"]} {r["ReceiptNo"]} {(decimal)r["Amount"]:0}"));
            Assert.All(new[] { MappingModels.PCBReceipt, MappingModels.CP38Receipt }, m => Assert.Equal("SUCCESS", Table(m).Rows[0]["ADDUPDATE"]));
        }

        [Fact]
        public void AfterMigratingAllTheComparisonFindsEverythingOnTheService()
        {
            Open();
            Click("sbtnMigrateAll");
            // memoLog has one "Kind: n migrated, 0 failed." line for each kind, and splitting on
            // that tail leaves the "Kind: n" parts in the order the kinds were migrated.
            Assert.Equal(new[] { "Company Profile: 1", "Department: 2", "EPF: 1", "ALLOWANCE: 1", "DEDUCTION: 1", "Leave Type: 2", "Leave Group: 1", "Employee: 1",
                "Leave Transaction: 2", "CF Leave: 1", "PRTrans: 1", "Previous PRTrans: 1", "Loan: 1", "PCB Receipt: 1", "CP38 Receipt: 1" },
                Get<Control>("memoLog").Text.Split(new[] { " migrated, 0 failed." + Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
            // A second comparison against the filled service must find every row EXISTED and
            // unticked; m.Name is in the tuple so a failure names the kind.
            Click("sbtnCompareData");
            foreach (var m in Compared)
                Assert.All(Table(m).AsEnumerable(), r => Assert.Equal((m.Name, "EXISTED", false), (m.Name, (string)r["ADDUPDATE"], (bool)r["SELECT"])));
            Assert.Equal("EXISTED", Assert.Single(Get<List<PRTransGridViewModel>>("myPRTransGridViewModels")).ADDUPDATE);
        }

        [Fact]
        public void ARecordTheServiceRejectsShowsItsMessage()
        {
            // The service rejects the department with an empty code: its row shows ERROR with the
            // service's message and stays ticked, while the rows that went up are unticked; the
            // log counts ADM and SAL as 2 migrated.
            Open("INSERT INTO DEPT (DEPTCODE, DESCRIPTION) VALUES ('', 'Without a code')");
            Click("sbtnMigrateMasterData");
            var rows = Table(MappingModels.Department).AsEnumerable().ToDictionary(r => (string)r["DESCRIPTION"]);
            Assert.Equal(("ERROR", "Code is required.", true), ((string)rows["Without a code"]["ADDUPDATE"], (string)rows["Without a code"]["ErrorMessage"], (bool)rows["Without a code"]["SELECT"]));
            Assert.Equal(("SUCCESS", false), ((string)rows["Sales"]["ADDUPDATE"], (bool)rows["Sales"]["SELECT"]));
            Assert.Contains("Department: 2 migrated, 1 failed.", Get<Control>("memoLog").Text);
        }

        [Fact]
        public void NothingSelectedSendsNothing()
        {
            Open();
            // Untick all clears SELECT on every kind; with nothing selected, migrating sends no
            // import and no company edit and writes no log line.
            Click("sbtnUncheckAllMasterData");
            Assert.All(Table(MappingModels.Employee).AsEnumerable(), r => Assert.False((bool)r["SELECT"]));
            Click("sbtnMigrateMasterData");
            Assert.DoesNotContain(myApi.Requests, r => r.StartsWith("Import") || r == "EditCompanyDetail");
            Assert.Equal("", Get<Control>("memoLog").Text);
        }

        [Fact]
        public void ALoginTheServiceRefusesLeavesTheUserLoggedOut()
        {
            // A key of spaces only is refused with this message.
            Get<Control>("txtAPIKey").Text = "  ";
            Click("sbtnLogin");
            Assert.Equal("API Key is required for login.", myMessages.Last());
            // The service takes another key only (whichever key the process's client carries).
            myApi.ApiKey = "ANOTHER-KEY";
            Get<Control>("txtAPIKey").Text = "WRONG-KEY";
            Click("sbtnLogin");
            Assert.Equal("Invalid API Key.", myMessages.Last());
            // After the refused login the user's key is empty, the group title is back to its
            // default and browsing stays disabled.
            Assert.Equal(("", "TelroNex Cloud Payroll", false), (Get<AspNetUserModel>("myAspNetLoginUser").APIKey, Get<Control>("groupAspNetUser").Text, Get<Control>("sbtnBrowseDatabase").Enabled));
        }

        [Fact]
        public void AMissingSourceDatabaseIsReported()
        {
            // CreateDatabase is never called, so the file is missing; exactly one message starts
            // with the read error, and isDataLoaded stays false.
            Run("GetCompanyListByDatabaseAsync", myDb);
            Assert.StartsWith("Unable to read the local database: ", Assert.Single(myMessages));
            Assert.False(Get<bool>("isDataLoaded"));
        }
    }
}

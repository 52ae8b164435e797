// Stand-in for the payroll web API (TelroNex Cloud Payroll) that the Payroll Migration (002) talks to
// through HttpClientHelper. A small HttpListener server on this machine: it logs in with one API key
// (header TokenId), keeps in memory what the Import*/EditCompanyDetail calls post, and answers the
// *List calls from what it holds, in the shapes HttpClientHelper reads. A posted record without a
// Code (or employee/period where those are its key) is rejected with Success false and a message.
// Run alone: mono PayrollApi.exe [prefix] [apiKey] (default http://localhost:5089/ and TEST-KEY).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PayrollApi
{
    public class PayrollApiServer : IDisposable
    {
        private readonly HttpListener myListener = new HttpListener();
        private readonly object myLock = new object();
        private int myNextId = 1;

        public string ApiKey { get; set; } = "TEST-KEY";
        public string UserName { get; set; } = "Tester";
        /// <summary>Companies the key may use.</summary>
        public List<JObject> Companies { get; } = new List<JObject>();
        /// <summary>Records held per list name (DepartmentList, EmployeeList, ...).</summary>
        public Dictionary<string, List<JObject>> Lists { get; } = new Dictionary<string, List<JObject>>();
        /// <summary>Every request path received, in order.</summary>
        public List<string> Requests { get; } = new List<string>();

        // Import call -> list it fills, the id field of that list, and the field that must not be blank.
        private static readonly Dictionary<string, string[]> Imports = new Dictionary<string, string[]>
        {
            { "ImportDepartment", new[] { "DepartmentList", "DepartmentId", "Code" } },
            { "ImportEPF", new[] { "EPFList", "EPFId", "Code" } },
            { "ImportAllowance", new[] { "AllowanceList", "AllowanceId", "Code" } },
            { "ImportDeduction", new[] { "DeductionList", "DeductionId", "Code" } },
            { "ImportEmployee", new[] { "EmployeeList", "EmployeeId", "Code" } },
            { "ImportLeaveType", new[] { "LeaveTypeList", "LeaveTypeId", "Code" } },
            { "ImportLeaveGroup", new[] { "EmployeeGroupList", "EmployeeGroupId", "Title" } },
            { "ImportLeaveTrans", new[] { "LeaveTransList", "LeaveTransId", "EmployeeId" } },
            { "ImportCFLeave", new[] { "CFLeaveList", "CFLeaveId", "EmployeeId" } },
            { "ImportLoan", new[] { "LoanList", "LoanId", "EmployeeId" } },
            { "ImportPRTrans", new[] { "YTDPRTransList", "PRTransId", "EmployeeId" } },
            { "ImportReceipt", new[] { "ReceiptList", "ReceiptId", "ReceiptNo" } },
        };

        public PayrollApiServer(string prefix)
        {
            Prefix = prefix;
            myListener.Prefixes.Add(prefix);
            Companies.Add(new JObject { ["CompanyId"] = "C1", ["CompanyName"] = "SAMPLE SDN BHD", ["RegistrationNo"] = "123456-A" });
            List("BankList").Add(new JObject { ["BankId"] = "B1", ["Name"] = "Malayan Banking Berhad" });
            List("BankList").Add(new JObject { ["BankId"] = "B2", ["Name"] = "CIMB Bank Berhad" });
            List("VOLAList").Add(new JObject { ["BIKId"] = "VOLA", ["Description"] = "Value of living accommodation" });
        }

        public string Prefix { get; private set; }

        public List<JObject> List(string name)
        {
            lock (myLock)
            {
                List<JObject> list;
                if (!Lists.TryGetValue(name, out list)) Lists[name] = list = new List<JObject>();
                return list;
            }
        }

        public void Start()
        {
            myListener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            try { myListener.Stop(); myListener.Close(); } catch { }
        }

        private void Serve()
        {
            while (myListener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = myListener.GetContext(); }
                catch { return; }
                ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
            }
        }

        private void Handle(HttpListenerContext ctx)
        {
            int status = 200;
            string body;
            try
            {
                string path = ctx.Request.Url.AbsolutePath.TrimEnd('/');
                string action = path.Substring(path.LastIndexOf('/') + 1);
                lock (myLock) Requests.Add(action);
                string input = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                string key = ctx.Request.Headers["TokenId"] ?? "";
                if (action == "TokenLogin")
                    body = key == ApiKey
                        ? JsonConvert.SerializeObject(new { Success = true, Message = key, Name = UserName })
                        : JsonConvert.SerializeObject(new { Success = false, Message = "Invalid API Key.", Name = "" });
                else if (key != ApiKey)
                {
                    status = 401;
                    body = "";
                }
                else
                    body = Answer(action, ctx.Request.QueryString, input);
            }
            catch (Exception ex)
            {
                status = 500;
                body = ex.Message;
            }
            byte[] bytes = Encoding.UTF8.GetBytes(body ?? "");
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "application/json";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        private string Answer(string action, System.Collections.Specialized.NameValueCollection query, string input)
        {
            lock (myLock)
            {
                if (action == "UserCompanyList")
                    return new JArray(Companies).ToString();
                if (action == "EditCompanyDetail")
                {
                    JObject detail = JObject.Parse(input);
                    List("CompanyDetail").Clear();
                    List("CompanyDetail").Add(detail);
                    foreach (JObject bank in (detail["CompanyBankItem"] as JArray ?? new JArray()).OfType<JObject>())
                    {
                        var existing = List("CompanyBankList").FirstOrDefault(f => (string)f["AccountNo"] == (string)bank["AccountNo"]);
                        if (existing != null) List("CompanyBankList").Remove(existing);
                        bank["Id"] = existing?["Id"] ?? ("CB" + myNextId++);
                        List("CompanyBankList").Add(bank);
                    }
                    return new JArray(new JObject { ["Success"] = true, ["Message"] = "C1" }).ToString();
                }
                string[] import;
                if (Imports.TryGetValue(action, out import))
                    return Import(import, JArray.Parse(input));
                // Lists.
                IEnumerable<JObject> items = List(action);
                if (action == "ReceiptList")
                    items = items.Where(w => (string)w["ReceiptType"] == query["ReceiptType"]);
                if (action == "YTDPRTransList" || action == "PreviousPRTransList")
                    items = List("YTDPRTransList").Where(w => ((bool?)w["IsPreviousValue"] ?? false) == (action == "PreviousPRTransList"));
                return new JObject { ["Success"] = true, ["Message"] = new JArray(items) }.ToString();
            }
        }

        private string Import(string[] import, JArray records)
        {
            var results = new JArray();
            foreach (JObject record in records.OfType<JObject>())
            {
                JObject item = record;
                if (import[0] == "EmployeeGroupList")
                {
                    // A leave group arrives as { EmployeeGroup: {...}, LeaveGroupDTLs: [...] }.
                    item = (JObject)(record["EmployeeGroup"] ?? new JObject()).DeepClone();
                    item["LeaveGroupDTLs"] = record["LeaveGroupDTLs"];
                }
                if (import[0] == "EmployeeList")
                    item["ICNo"] = item["Icno"];
                // The lists answer a leave request with its day and a loan with its employee's code.
                if (import[0] == "LeaveTransList")
                    item["LeaveDate"] = (DateTime?)item["HourlyDate"] ?? JArray.Parse((string)item["FullDays"] ?? "[]").FirstOrDefault();
                if (import[0] == "LoanList")
                    item["EmployeeCode"] = List("EmployeeList").FirstOrDefault(f => (string)f["EmployeeId"] == (string)item["EmployeeId"])?["Code"];
                if (string.IsNullOrWhiteSpace((string)item[import[2]]))
                {
                    results.Add(new JObject { ["Success"] = false, ["Message"] = import[2] + " is required." });
                    continue;
                }
                string id = (string)item[import[1]];
                var list = List(import[0]);
                var existing = string.IsNullOrEmpty(id) ? null : list.FirstOrDefault(f => (string)f[import[1]] == id);
                if (existing != null) list.Remove(existing);
                else item[import[1]] = id = import[1].Substring(0, 2).ToUpperInvariant() + myNextId++;
                list.Add(item);
                results.Add(new JObject { ["Success"] = true, ["Message"] = id });
            }
            return results.ToString();
        }

        public static void Main(string[] args)
        {
            using (var server = new PayrollApiServer(args.Length > 0 ? args[0] : "http://localhost:5089/"))
            {
                if (args.Length > 1) server.ApiKey = args[1];
                server.Start();
                Console.WriteLine("Payroll API stand-in on " + server.Prefix + " (API key " + server.ApiKey + "); Ctrl+C stops it.");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}

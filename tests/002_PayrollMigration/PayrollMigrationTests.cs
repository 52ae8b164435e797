using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using FirebirdSql.Data.FirebirdClient;
using PayrollApi;
using TelroNex.Payroll.Migration;
using Xunit;

namespace Tests.PayrollMigration
{
    /// <summary>
    /// The payroll migration against the Firebird 3 server on this machine (tests/002_PayrollMigration/firebird.sh)
    /// and the payroll API stand-in (stubs/PayrollApi).
    /// </summary>
    [Collection("PayrollApi")]
    public class PayrollMigrationTests : IDisposable
    {
        private readonly PayrollApiServer myApi;
        private readonly string myDb;

        public PayrollMigrationTests()
        {
            int port;
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start(); port = ((IPEndPoint)l.LocalEndpoint).Port; l.Stop();
            myApi = new PayrollApiServer("http://localhost:" + port + "/");
            myApi.Start();
            HttpClientHelper.ServerUrl = myApi.Prefix;
            Environment.SetEnvironmentVariable("FIREBIRD_SERVER", "DataSource=localhost;Port=3050;ServerType=0");
            myDb = Path.Combine(Path.GetTempPath(), "payroll_" + Guid.NewGuid().ToString("N") + ".fdb");
        }

        public void Dispose()
        {
            myApi.Dispose();
            FbConnection.ClearAllPools();
            try { File.Delete(myDb); } catch { }
        }

        private FirebirdDBSetting CreateDatabase(params string[] sql)
        {
            var cs = new FbConnectionStringBuilder { DataSource = "localhost", Database = myDb, UserID = "SYSDBA", Password = "masterkey", ServerType = FbServerType.Default }.ToString();
            FbConnection.CreateDatabase(cs, 8192, true, true);
            var db = FirebirdDBSetting.Create(myDb);
            foreach (var s in sql) db.ExecuteNonQuery(s);
            return db;
        }

        [Fact]
        public void ConnectsToTheSourceDatabaseAndLoadsATable()
        {
            using (var db = CreateDatabase(
                "CREATE TABLE DEPT (DEPTCODE VARCHAR(10), DESCRIPTION VARCHAR(40))",
                "INSERT INTO DEPT VALUES ('ADM', 'Administration')"))
            {
                var ds = new DataSet();
                db.LoadDataSet(ds, "Department", "SELECT * FROM DEPT", null);
                Assert.Equal("Administration", ds.Tables["Department"].Rows[0]["DESCRIPTION"]);
            }
        }

        [Fact]
        public async System.Threading.Tasks.Task LoginWithTheApiKeyAndListCompanies()
        {
            var login = await HttpClientHelper.GetOrCreate("TEST-KEY").APIKeyLogin();
            Assert.True(login.Success, login.Message);
            Assert.Equal("Tester", login.Name);
            var companies = await HttpClientHelper.GetOrCreate("TEST-KEY").GetUserCompanyList();
            Assert.Equal("C1", companies.Single().CompanyId);
        }
    }
}

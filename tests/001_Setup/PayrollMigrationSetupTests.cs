/*
 * Tests the setup helper's CheckVersion and Setup through MsiRun. MsiRun gives each test its own
 * installed-products record and folder, and it answers every message box in turn. After each call
 * the tests check the recorded versions, the extracted package file and the message texts that
 * were shown. CheckVersion gets the previous product code and returns whether setup may go on,
 * while Setup gets the current code. The tests share the "WindowsInstaller" xUnit collection, so
 * they never run in parallel, because MsiRun changes the process-wide PATH and MSI_RECORD
 * variables.
 */
using System;
using System.IO;
using System.Windows.Forms;
using TelroNex.Payroll.Migration.Setup;
using Xunit;

namespace Tests.Setup
{
    [Collection("WindowsInstaller")]
    public class PayrollMigrationSetupTests
    {
        // The product codes, package and names Program passes to SingleSetupHelper.
        private const string Code = "D475EDE5-16E9-48AC-B826-2A08CF690370", PreviousCode = "5798422A-3921-45D1-A35A-F73FCB376A85";
        private const string Msi = "Migration.msi", Space = "TelroNex.Payroll.Migration.Setup", Name = "TelroNex Payroll Migration";

        /// <summary>
        /// Each message box that CheckVersion shows takes the next of answers, and OK once they run
        /// out; the bool it returns is handed back unchanged.
        /// </summary>
        private static bool Check(MsiRun run, params DialogResult[] answers)
        {
            return run.Answer(() => SingleSetupHelper.CheckVersion(new Guid(PreviousCode), Msi, Space, Name, "", run.Folder), answers);
        }

        private static void Setup(MsiRun run, params DialogResult[] answers)
        {
            run.Answer(() => SingleSetupHelper.Setup(new Guid(Code), Msi, Space, Name, "", run.Folder), answers);
        }

        [Fact]
        public void VersionCheckRemovesThePreviousProductWhenTheUserAgrees()
        {
            using (var run = new MsiRun())
            {
                // An earlier install is recorded at 0.9.2, so CheckVersion must ask exactly once,
                // and Yes must remove the product until Version finds no line for it.
                run.Installed(PreviousCode, "0.9.2");
                Assert.True(Check(run, DialogResult.Yes));
                Assert.StartsWith("Application 'TelroNex Payroll Migration' version 0.9.2 was found installed", Assert.Single(run.Messages));
                Assert.Null(run.Version(PreviousCode));
            }
        }

        [Fact]
        public void VersionCheckGoesOnWithoutAskingWhenNothingIsInstalled()
        {
            using (var run = new MsiRun())
            {
                Assert.True(Check(run));
                Assert.Empty(run.Messages);
            }
        }

        [Fact]
        public void SetupExtractsAndInstallsThePackageAndASecondRunFindsIt()
        {
            using (var run = new MsiRun())
            {
                // The first run finds nothing installed, so it asks nothing, records 1.0.0 and
                // leaves the extracted package in the folder with its product code inside.
                Setup(run);
                Assert.Empty(run.Messages);
                Assert.Equal("1.0.0", run.Version(Code));
                Assert.Contains("ProductCode={" + Code + "}", File.ReadAllText(Path.Combine(run.Folder, Msi)));

                // The second run finds its own 1.0.0 and asks once; Yes removes it and installs
                // again, so the recorded version is still 1.0.0.
                Setup(run, DialogResult.Yes);
                Assert.Contains("version 1.0.0 was found", Assert.Single(run.Messages));
                Assert.Equal("1.0.0", run.Version(Code));
            }
        }

        /// <summary>
        /// Installed versions lower than, equal to and higher than the packaged 1.0.0 all give the
        /// same single prompt; after Yes, 1.0.0 stands in their place.
        /// </summary>
        [Theory]
        [InlineData("0.9.0")]
        [InlineData("1.0.0")]
        [InlineData("2.0.0")]
        public void AnOlderSameOrNewerInstalledVersionIsOfferedForRemovalThenReplaced(string installed)
        {
            using (var run = new MsiRun())
            {
                run.Installed(Code, installed);
                Setup(run, DialogResult.Yes);
                Assert.Contains("version " + installed + " was found", Assert.Single(run.Messages));
                Assert.Equal("1.0.0", run.Version(Code));
            }
        }

        [Fact]
        public void DecliningKeepsTheInstalledVersionsAndInstallsNothing()
        {
            using (var run = new MsiRun())
            {
                run.Installed(PreviousCode, "0.9.2");
                run.Installed(Code, "0.9.5");
                // Each No gives two messages, the question and then "Cancelled by user.", so four
                // messages in all with the cancel notices at indexes 1 and 3.
                Assert.False(Check(run, DialogResult.No));
                Setup(run, DialogResult.No);
                Assert.Equal(4, run.Messages.Count);
                Assert.Equal("Cancelled by user.", run.Messages[1]);
                Assert.Equal("Cancelled by user.", run.Messages[3]);
                Assert.Equal("0.9.2", run.Version(PreviousCode));
                Assert.Equal("0.9.5", run.Version(Code));
                Assert.False(File.Exists(Path.Combine(run.Folder, Msi)));
            }
        }

        [Fact]
        public void MsiexecThatCannotStartIsReportedAndStopsTheSetup()
        {
            using (var run = new MsiRun(msiexecOnPath: false))
            {
                run.Installed(PreviousCode, "0.9.2");
                // With no msiexec on PATH, Yes cannot remove the old product: a second message
                // follows the prompt, CheckVersion returns false and 0.9.2 stays recorded.
                Assert.False(Check(run, DialogResult.Yes));
                Assert.Equal(2, run.Messages.Count);
                Assert.Equal("0.9.2", run.Version(PreviousCode));

                // The package is extracted before the install fails, so the file exists, one more
                // message is shown, and no version is recorded for the product.
                Setup(run);
                Assert.Equal(3, run.Messages.Count);
                Assert.True(File.Exists(Path.Combine(run.Folder, Msi)));
                Assert.Null(run.Version(Code));
            }
        }

        [Fact]
        public void ExtractionReplacesALongerPackageLeftByAnEarlierRun()
        {
            using (var run = new MsiRun())
            {
                var msi = Path.Combine(run.Folder, Msi);
                // A 4096-byte file sits where the package goes; the length check fails if
                // extraction only overwrites the start of a longer existing file.
                File.WriteAllText(msi, new string('#', 4096));
                Setup(run);
                Assert.Equal(typeof(SingleSetupHelper).Assembly.GetManifestResourceStream(Space + "." + Msi).Length, new FileInfo(msi).Length);
            }
        }
    }
}

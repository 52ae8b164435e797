/*
 * Runs SingleSetupHelper.Setup against an MsiRun harness, which supplies a scratch folder, canned
 * dialog answers, a record of installed product versions and the messages the setup shows. Each
 * test makes a fresh MsiRun, may seed an installed version, runs the setup with its answers, then
 * checks three things: the messages shown, the version recorded for the product code, and whether
 * the InSetup folder was extracted.
 */
using System;
using System.IO;
using System.Windows.Forms;
using VelroTor;
using Xunit;

namespace Tests.Setup
{
    /// <summary>
    /// Tests in the same xUnit collection run one after another, so these runs never overlap with
    /// one another.
    /// </summary>
    [Collection("WindowsInstaller")]
    public class VelroTorSetupTests
    {
        // The product code, package and names Program passes to SingleSetupHelper.
        private const string Code = "500A7DB9-3F37-41A9-B28E-A31F304DF7D3", Msi = "TelroNex Acc 1.8 x64 InSetup.msi";

        /// <summary>
        /// Every test goes through this one call, so the product code, package, resource and
        /// display names stay the same and only the answers differ; Answer gets the setup call
        /// together with the dialog results to give, in order.
        /// </summary>
        private static void Setup(MsiRun run, params DialogResult[] answers)
        {
            run.Answer(() => SingleSetupHelper.Setup(new Guid(Code), Msi, "VelroTor.TelroNex_Acc_x64_InSetup.Release", "TelroNex Accounting 64-bit", Path.Combine(run.Folder, "InSetup")), answers);
        }

        [Fact]
        public void SetupExtractsAndInstallsThePackageAndASecondRunFindsIt()
        {
            using (var run = new MsiRun())
            {
                // On a clean harness with no answers, no message appears and the package is both
                // written under InSetup and installed as 1.8.0.
                Setup(run);
                Assert.Empty(run.Messages);
                Assert.Equal("1.8.0", run.Version(Code));
                Assert.Contains("ProductCode={" + Code + "}", File.ReadAllText(Path.Combine(run.Folder, "InSetup", Msi)));

                // The second run finds the product it just installed, shows exactly one message,
                // and after Yes leaves 1.8.0 in place.
                Setup(run, DialogResult.Yes);
                Assert.StartsWith("Application 'TelroNex Accounting 64-bit' version 1.8.0 was found installed", Assert.Single(run.Messages));
                Assert.Equal("1.8.0", run.Version(Code));
            }
        }

        [Theory]
        [InlineData("1.7.2")]
        [InlineData("1.8.0")]
        [InlineData("1.9.0")]
        public void AnOlderSameOrNewerInstalledVersionIsOfferedForRemovalThenReplaced(string installed)
        {
            using (var run = new MsiRun())
            {
                // Versions below, equal to and above 1.8.0 all lead to the same prompt, and after
                // Yes all end as 1.8.0, so a newer installed version is replaced too.
                run.Installed(Code, installed);
                Setup(run, DialogResult.Yes);
                Assert.Contains("version " + installed + " was found", Assert.Single(run.Messages));
                Assert.Equal("1.8.0", run.Version(Code));
            }
        }

        [Fact]
        public void DecliningKeepsTheInstalledVersionAndExtractsNothing()
        {
            using (var run = new MsiRun())
            {
                run.Installed(Code, "1.7.2");
                Setup(run, DialogResult.No);
                // Messages[0] is the found-installed prompt; the second message is the cancel
                // notice.
                Assert.Equal("Cancelled by user.", run.Messages[1]);
                Assert.Equal("1.7.2", run.Version(Code));
                Assert.False(Directory.Exists(Path.Combine(run.Folder, "InSetup")));
            }
        }

        [Fact]
        public void MsiexecThatCannotStartIsReportedAndStopsTheSetup()
        {
            // With msiexec not reachable, the setup shows two messages, the prompt and the start
            // failure, keeps 1.7.2 and extracts nothing.
            using (var run = new MsiRun(msiexecOnPath: false))
            {
                run.Installed(Code, "1.7.2");
                Setup(run, DialogResult.Yes);
                Assert.Equal(2, run.Messages.Count);
                Assert.Equal("1.7.2", run.Version(Code));
                Assert.False(Directory.Exists(Path.Combine(run.Folder, "InSetup")));
            }
        }
    }
}

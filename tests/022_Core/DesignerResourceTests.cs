using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CYDETOR.TelroNex.FilterUI;
using Xunit;

namespace Tests.Core
{
	/// <summary>
	/// The windows read their designer values through ComponentResourceManager; the build embeds a
	/// plain resource set for each such class (Directory.Build.targets), so they construct without one
	/// of the product's own.
	/// </summary>
	public class DesignerResourceTests
	{
		[Fact]
		public void FilterControlsConstructWithThePlainDesignerResources()
		{
			// Buttons (enum), AutoHeight and prompt flags (bool), appearance colours and gradient mode.
			using (new UCCreditorTypeSelector()) { }
			using (new UCAPCNSelector()) { }
			using (new UCSearchResult()) { }
		}

		[Fact]
		public void TheAgingPanelSortsItsDetailLevelsPatternViewWithoutRaisingItsSortingHandler()
		{
			// Its constructor sorts a column of the detail level's pattern view; the handler reads the
			// detail view of the focused master row, which the pattern has none of.
			using (new CYDETOR.TelroNex.ARAP.UCAging()) { }
		}

		[Fact]
		public void TheNavigatorsImageListHoldsABlankImageForEachNameItsCodeGives()
		{
			// Its designer code names images 0 to 3 of an image list read from the resources (SetKeyName).
			using (var navigator = new CYDETOR.Controls.Navigator())
			{
				ImageList images = navigator.Controls.OfType<Button>().First().ImageList;
				Assert.Equal(4, images.Images.Count);
				Assert.Equal(new Size(16, 16), images.ImageSize);
				Assert.Equal(Color.FromArgb(0, 0, 0, 0), ((Bitmap)images.Images[3]).GetPixel(8, 8));
			}
		}

		[Fact]
		public void ValueKeysHoldTheirTypesDefaultTextsComeFromNamesAndOtherKeysAreAbsent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(UCSearchResult));
			Assert.Equal(Color.Empty, (Color)resources.GetObject("UCSearchResult.Appearance.BackColor"));
			Assert.Equal(System.Drawing.Drawing2D.LinearGradientMode.Horizontal, (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("pnlProjectView.Appearance.GradientMode"));
			Assert.False((bool)new ComponentResourceManager(typeof(UCAPCNSelector)).GetObject("lookUpEditFrom.Properties.AutoHeight"));
			// A key a helper builds from the name it is given (ApplyCheckEditResources(resources, checkEditFax, "checkEditFax")).
			Assert.False((bool)new ComponentResourceManager(typeof(CYDETOR.TelroNex.Invoicing.FormApplyAddress)).GetObject("checkEditFax.Properties.AutoHeight"));
			// ... and one it builds through another helper it hands that name to (ApplyCheckEditResources -> ApplyRepositoryItemResources).
			Assert.False((bool)new ComponentResourceManager(typeof(CYDETOR.TelroNex.GL.FinancialReport.FormProfitLossCmd)).GetObject("checkEditShowZero.Properties.AutoHeight"));
			Assert.Equal("Keep Result", resources.GetString("chkKeepResult.Properties.Caption"));
			ComponentResourceManager login = new ComponentResourceManager(typeof(CYDETOR.TelroNex.MainEntry.FormLoginAccountBook));
			Assert.Null(login.GetObject("gridView1.Appearance.GroupRow.Font"));
			Assert.Null(login.GetObject("imageCollection1.ImageStream"));
		}
	}
}

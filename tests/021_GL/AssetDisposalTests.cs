/*
 * Checks that saving an asset disposal whose fixed asset account number is empty or DBNull throws
 * EmptyFAAccNoException, and that the entity still counts as modified afterwards.
 */
using System.Data;
using CYDETOR.TelroNex.GL.FADisposal;
using Xunit;

namespace Tests.GL
{
	public class AssetDisposalTests
	{
		[Fact]
		public void ADisposalWithNoFixedAssetAccountIsRefusedBeforeAnythingIsSaved()
		{
			DataSet ds = new DataSet();
			DataTable t = ds.Tables.Add("AssetDisposal");
			t.Columns.Add("DisposalKey", typeof(long));
			t.Columns.Add("FixedAssetAccNo", typeof(string));
			t.Columns.Add("DisposalValue", typeof(decimal));
			t.Rows.Add(-1L, "", 800m);
			FADisposal disposal = FADisposal.Create(Tests.Core.OfflineBook.Create("FADisposal"));
			FADisposalEntity entity = new FADisposalEntity(disposal, ds);

			Assert.Throws<EmptyFAAccNoException>(() => entity.Save());
			// The second attempt swaps the empty string for DBNull, and that form is refused the
			// same way.
			entity.FAAccNo = System.DBNull.Value;
			Assert.Throws<EmptyFAAccNoException>(() => entity.Save());
			Assert.True(entity.IsModified);
		}
	}
}

/*
 * Checks pocket sync without a device. An export with no Pocket PC connected fails and reports its
 * message through the ShowMessageEvent callback. A profile's criteria, saved to bytes and loaded
 * back, keep their filters and options.
 */
using System;
using System.Data;
using CYDETOR.TelroNex.PASync;
using CYDETOR.TelroNex.SearchFilter;
using Tests.Core;
using Xunit;

namespace Tests.PASync
{
	public class PocketSyncTests
	{
		[Fact]
		public void ASyncWithNoPocketPCConnectedStopsWithItsMessage()
		{
			PocketSynchronization sync = new PocketSynchronization(OfflineBook.Create("PocketSync"));
			string shown = null;
			// Captures the last message shown, so the test can check the exact text.
			sync.ShowMessageEvent = delegate(string message, bool isError) { shown = message; };
			// An empty status handler, so the export can report progress without a window.
			sync.UpdateStatusEvent = delegate { };
			// A profile row holds the criteria as bytes plus a folder name, as the export reads
			// it.
			DataTable profiles = new DataTable();
			profiles.Columns.Add("Criteria", typeof(byte[]));
			profiles.Columns.Add("FolderName", typeof(string));
			DataRow profile = profiles.Rows.Add(PocketSyncCriteria.SaveCriteriaToBinary(new PocketSyncCriteria()), @"\My Documents\");

			// Expected to return false once it finds no device.
			Assert.False(sync.ExportToPocketPC(@"\My Documents\", true, DateTime.Today, profile));
			Assert.Equal("No Pocket pc is connect to this pc.", shown);
		}

		[Fact]
		public void AProfilesCriteriaKeepItsFiltersThroughTheStoredBytes()
		{
			PocketSyncCriteria criteria = new PocketSyncCriteria();
			criteria.AccountDebtorFilter.Type = FilterType.ByRange;
			criteria.AccountDebtorFilter.From = "300-A001";
			criteria.AccountDebtorFilter.To = "300-Z999";
			criteria.StockShowCost = true;

			PocketSyncCriteria loaded = PocketSyncCriteria.LoadCriteriaFromBinary(PocketSyncCriteria.SaveCriteriaToBinary(criteria));
			Assert.Equal(FilterType.ByRange, loaded.AccountDebtorFilter.Type);
			Assert.Equal("300-Z999", loaded.AccountDebtorFilter.To);
			Assert.True(loaded.StockShowCost);
			// Never set by the test, yet expected to come back as the stock item filter's control
			// type.
			Assert.Equal(FilterControlType.PocketSendItemStock, loaded.StockItemFilter.ControlType);
		}
	}
}

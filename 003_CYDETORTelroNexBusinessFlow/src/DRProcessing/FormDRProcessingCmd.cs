/*
 * Lists pending delivery requests through the ProcessingCmdForm base. LoadCmdForm gets its data
 * set from DRProcessingDataAccess, and Generate loads the focused debtor's requests into
 * DeliveryOrderEntities and opens FormDeliveryOrder in a ThreadForm. Every open instance is
 * tracked in a static list, so RecordDeleted can reach each open window of this kind with the
 * deleted keys.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.BusinessFlow.DRProcessing
{
	/// <summary>
	/// Delivery Request Processing: the pending delivery requests by debtor; "Generate DO" opens
	/// FormDeliveryOrder over the requests of the focused debtor.
	/// </summary>
	[SingleInstanceThreadForm]
	public class FormDRProcessingCmd : ProcessingCmdForm
	{
		/// <summary>
		/// Shared by every instance and locked on each use, because each ThreadForm may run on a
		/// thread of its own.
		/// </summary>
		private static readonly List<ProcessingCmdForm> myInstance = new List<ProcessingCmdForm>();

		public FormDRProcessingCmd(DBSetting dbSetting)
			: base(dbSetting, Localizer.GetString(BusinessFlowStringId.DeliveryRequestProcessing), "BFLOW_DRP_OPEN", "Generate DO",
				new[] { "Debtor", "CompanyName", "PendingRequest" },
				new[] { "SODocNo", "ItemCode", "DeliveryQty", "DeliveryUOM", "SalesAgent", "CreatedUserID", "CreatedTimeStamp" })
		{
			// Added here and removed in Dispose(true), so the list holds only live windows.
			lock (myInstance) myInstance.Add(this);
		}

		/// <summary>Opened from the delivery request notification's link.</summary>
		public static void StartDRProcessingCmd()
		{
			StartDRProcessingCmd(CYDETOR.TelroNex.Application.DBSetting);
		}

		public static void StartDRProcessingCmd(DBSetting dbSetting)
		{
			new ThreadForm(typeof(FormDRProcessingCmd).AssemblyQualifiedName, new object[] { dbSetting }).Show();
		}

		public static void RecordDeleted(ArrayList docKeys)
		{
			// Uses this class's own list, so the keys reach only Delivery Request Processing
			// windows.
			RecordDeleted(myInstance, docKeys);
		}

		protected override DataSet LoadCmdForm()
		{
			return DRProcessingDataAccess.Create(myDBSetting).LoadCmdForm();
		}

		protected override void Generate(DataRow master)
		{
			// Requests are gathered per debtor, and the master row's DebtorCode value selects
			// them.
			DeliveryOrderEntities entities = DRProcessingDataAccess.Create(myDBSetting).LoadDODRProcessingByDebtor(master["DebtorCode"].ToString());
			new ThreadForm(typeof(FormDeliveryOrder).AssemblyQualifiedName, new object[] { entities, myDBSetting, this }).Show();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				lock (myInstance) myInstance.Remove(this);
			base.Dispose(disposing);
		}
	}
}

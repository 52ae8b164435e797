/*
 * Lists pending assembly order requests through the ProcessingCmdForm base. LoadCmdForm supplies
 * the data set from AORProcessingDataAccess, and Generate gathers the focused row's item requests
 * into AssemblyOrderEntities and opens FormAssemblyOrder in a ThreadForm. Each open instance is
 * kept in a static list, so the static RecordDeleted can pass the deleted keys to every open
 * window of this kind.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.BusinessFlow.AORProcessing
{
	/// <summary>
	/// Assembly Order Request Processing: the pending assembly order requests by item; "Generate Assembly Order" opens
	/// FormAssemblyOrder over the requests of the focused item.
	/// </summary>
	[SingleInstanceThreadForm]
	public class FormAORProcessingCmd : ProcessingCmdForm
	{
		/// <summary>
		/// Shared by all open instances of this form. Each ThreadForm can run on its own thread, so
		/// every add, remove and read takes a lock on the list.
		/// </summary>
		private static readonly List<ProcessingCmdForm> myInstance = new List<ProcessingCmdForm>();

		public FormAORProcessingCmd(DBSetting dbSetting)
			: base(dbSetting, Localizer.GetString(BusinessFlowStringId.AssemblyOrderRequestProcessing), "BFLOW_AORP_OPEN", "Generate Assembly Order",
				new[] { "ItemCode", "Description", "PendingRequest" },
				new[] { "FromDocType", "FromDocNo", "DebtorCode", "DebtorName", "RequestQty", "DeliveryDate", "Location", "Remark" })
		{
			// Registered as soon as it is built and taken out again in Dispose(true), so
			// RecordDeleted never reaches a disposed window.
			lock (myInstance) myInstance.Add(this);
		}

		/// <summary>Opened from the assembly order request notification's link.</summary>
		public static void StartAORProcessingCmd()
		{
			StartAORProcessingCmd(CYDETOR.TelroNex.Application.DBSetting);
		}

		public static void StartAORProcessingCmd(DBSetting dbSetting)
		{
			new ThreadForm(typeof(FormAORProcessingCmd).AssemblyQualifiedName, new object[] { dbSetting }).Show();
		}

		public static void RecordDeleted(ArrayList docKeys)
		{
			// Hands this class's own list to the base helper, which keeps deletions from other
			// processing forms away from these windows.
			RecordDeleted(myInstance, docKeys);
		}

		protected override DataSet LoadCmdForm()
		{
			return AORProcessingDataAccess.Create(myDBSetting).LoadCmdForm();
		}

		protected override void Generate(DataRow master)
		{
			// The item key comes from the master row's ItemCode column, one of the master columns
			// named in the constructor.
			AssemblyOrderEntities entities = AORProcessingDataAccess.Create(myDBSetting).LoadAOAORProcessingByItemCode(master["ItemCode"].ToString());
			new ThreadForm(typeof(FormAssemblyOrder).AssemblyQualifiedName, new object[] { entities, myDBSetting, this }).Show();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				lock (myInstance) myInstance.Remove(this);
			base.Dispose(disposing);
		}
	}
}

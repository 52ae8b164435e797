/*
 * Lists pending assembly requests through the ProcessingCmdForm base. LoadCmdForm takes its data
 * set from ARProcessingDataAccess, and Generate loads the focused row's item requests into
 * AssemblyEntities and opens FormAssembly in a ThreadForm. Every open instance sits in a static
 * list, so RecordDeleted can pass deleted document keys to each open window of this kind.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.BusinessFlow.ARProcessing
{
	/// <summary>
	/// Assembly Request Processing: the pending assembly requests by item; "Generate Assembly" opens
	/// FormAssembly over the requests of the focused item.
	/// </summary>
	[SingleInstanceThreadForm]
	public class FormARProcessingCmd : ProcessingCmdForm
	{
		/// <summary>
		/// One list per form class, shared across threads; it is locked on every change because
		/// each ThreadForm may run on its own thread.
		/// </summary>
		private static readonly List<ProcessingCmdForm> myInstance = new List<ProcessingCmdForm>();

		public FormARProcessingCmd(DBSetting dbSetting)
			: base(dbSetting, Localizer.GetString(BusinessFlowStringId.AssemblyRequestProcessing), "BFLOW_ARP_OPEN", "Generate Assembly",
				new[] { "ItemCode", "Description", "PendingRequest" },
				new[] { "AODocNo", "RequestQty", "ExpectedCompletedDate", "Location", "ProjNo", "DeptNo", "Remark" })
		{
			// Paired with the removal in Dispose(true), so the list holds only windows that have
			// not been disposed.
			lock (myInstance) myInstance.Add(this);
		}

		/// <summary>Opened from the assembly request notification's link.</summary>
		public static void StartARProcessingCmd()
		{
			StartARProcessingCmd(CYDETOR.TelroNex.Application.DBSetting);
		}

		public static void StartARProcessingCmd(DBSetting dbSetting)
		{
			new ThreadForm(typeof(FormARProcessingCmd).AssemblyQualifiedName, new object[] { dbSetting }).Show();
		}

		public static void RecordDeleted(ArrayList docKeys)
		{
			// Passes this class's own list, so only Assembly Request Processing windows receive
			// these keys.
			RecordDeleted(myInstance, docKeys);
		}

		protected override DataSet LoadCmdForm()
		{
			return ARProcessingDataAccess.Create(myDBSetting).LoadCmdForm();
		}

		protected override void Generate(DataRow master)
		{
			// Requests are gathered per item, using the master row's ItemCode value.
			AssemblyEntities entities = ARProcessingDataAccess.Create(myDBSetting).LoadAsmAsmRProcessingByItemCode(master["ItemCode"].ToString());
			new ThreadForm(typeof(FormAssembly).AssemblyQualifiedName, new object[] { entities, myDBSetting, this }).Show();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				lock (myInstance) myInstance.Remove(this);
			base.Dispose(disposing);
		}
	}
}

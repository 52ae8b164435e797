using System;

#pragma warning disable 1591    // Disable XML documentation warnings
namespace CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment
{
	/// <summary>
	/// Saved state of the supplier consignment entry form ("SupplierConsignmentCondition.setting"),
	/// written from FormSupplierConsignmentEntry's SaveLocalSetting/LoadLocalSetting and modelled on
	/// 019's ConsignmentKeepAfterSave. Public fields are serialized, so renaming them breaks settings
	/// already stored.
	/// </summary>
	[Serializable()]
	public class ConsignmentKeepAfterSave
	{
		public bool CheckKeepAfterSave;
		public bool MaximizeWindow;
		public int InstantInfoHeight;
	}
}
#pragma warning restore 1591    // Restore XML documentation warnings

using System;

namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointAdjustment
{
	/// <summary>
	/// Enum BonusPointAdjustmentAction
	/// </summary>
	[Serializable]
	public enum BonusPointAdjustmentAction
	{
		/// <summary>
		/// New
		/// </summary>
		New,
		/// <summary>
		/// View
		/// </summary>
		View,
		/// <summary>
		/// Edit
		/// </summary>
		Edit,
	}
}

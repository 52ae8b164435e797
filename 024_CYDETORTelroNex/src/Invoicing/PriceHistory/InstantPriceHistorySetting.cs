/*
 * Holds serializable settings as public fields with defaults: the branch flag starts false, every
 * other flag starts true, and a date filter is created with the name DocDate.
 */
using System;

using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;

using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Invoicing.PriceHistory
{
	/// <summary>
	/// The attribute lets runtime serializers persist every public field here, so renaming a field
	/// can break reading stored settings.
	/// </summary>
	[Serializable()]
	public class InstantPriceHistorySetting
	{
		/// <summary>
		/// This is the only flag that starts false.
		/// </summary>
		public bool IsShowAllBranch=false;
		public bool IsSO = true;
		public bool IsPO = true;
		public bool QT = true;
		public bool SO = true;
		public bool DO = true;
		public bool IV = true;
		public bool CS = true;
		public bool CN = true;
		public bool DN = true;
		public bool XS = true;
		public bool DR = true;
		public bool OS = true;
		public bool RQ = true;
		public bool PO = true;
		public bool GR = true;
		public bool PI = true;
		public bool CP = true;
		public bool PR = true;
		public bool XP = true;
		public bool GT = true;
		/// <summary>
		/// Each instance creates its own Filter, so changing one setting's filter leaves the others
		/// alone.
		/// </summary>
		public Filter DateFilter = new Filter("", "DocDate");
	}
}

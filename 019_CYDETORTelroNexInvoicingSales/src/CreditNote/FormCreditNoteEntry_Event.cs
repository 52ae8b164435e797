#pragma warning disable 1591

namespace CYDETOR.TelroNex.Invoicing.Sales.CreditNote
{
	using CYDETOR.TelroNex.Document;
	using DevExpress.XtraEditors;
	using DevExpress.XtraGrid;
	using DevExpress.XtraTab;
	using DevExpress.XtraEditors.Controls;
	using System.Data.SqlClient;
	using CYDETOR.Data;
	using DevExpress.XtraGrid.Views.Grid;
	using DevExpress.XtraGrid.Columns;
	using CYDETOR.Localization;
	using CYDETOR.TelroNex.Common;
}
#pragma warning restore 1591

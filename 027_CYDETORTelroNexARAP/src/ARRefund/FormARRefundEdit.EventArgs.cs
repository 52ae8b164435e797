#pragma warning disable 1591

using System;
using System.Windows.Forms;
using System.Data;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraTab;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;

using CYDETOR;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.ARAP;

namespace CYDETOR.TelroNex.ARAP.ARRefund {
/// <summary>
/// AR Refund Maintenance Form
/// </summary>
public partial class FormARRefundEdit : DevExpress.XtraEditors.XtraForm
{
	#region Private Class

	private class MyFilterOption : CYDETOR.Application.EnterKeyMessageFilter.FilterOption {
		public MyFilterOption()
		{
			// Enter-key handling applies to this grid; the two tab pages below are excluded from
			// the filter.
			AddGridControl("gridControl1");
			SetNoFilterTabPage("tabPageExternalLink");
			SetNoFilterTabPage("tabPageNote");			
		}
		
		protected override bool CanDelete(DataRow row) {
			// A row can be deleted only while the view still shows more than one row and its
			// PaymentMethod is empty, so the last visible row is never removed.
			return row.Table.DefaultView.Count > 1 && row["PaymentMethod"].ToString().Length == 0;
		}
	}
	
	#endregion				

	#region Public Class

	/// <summary>
	/// Agruments used by AR Refund Maintenance Form
	/// </summary>
	public class FormEventArgs {
		#region Private Variable
		private ARRefundEntity myRefund;
		private PanelControl myHeaderPanel;
		private GridControl myGridControlRefund;
		private GridControl myGridControlKnockOff;		
		private XtraTabControl myTabControl;
		private ARRefundFormAction myAction;
		#endregion
		
		#region Constructor
		/// <summary>
		/// Construct FormEventArgs object
		/// </summary>
		/// <param name="doc">Current Document</param>
		/// <param name="headerPanel">Header Panel</param> 
		/// <param name="gridControl">Grid Control Detail</param>
		/// <param name="tabControl">Tab Control</param>
		/// <param name="action">Form action</param>
		public FormEventArgs(ARRefundEntity doc, PanelControl headerPanel, GridControl gridControl, GridControl gridControlKnockOff, XtraTabControl tabControl, ARRefundFormAction action) {
			// The controls are stored as given; none are checked for null here.
			myRefund = doc;
			myHeaderPanel = headerPanel;
			myGridControlRefund = gridControl;
			myGridControlKnockOff = gridControlKnockOff;
			myTabControl = tabControl;
			myAction = action;
		}
		#endregion
		
		#region Public Properties
		/// <summary>
		/// Header Panel Control
		/// </summary>
		public PanelControl HeaderPanel {
			get { return myHeaderPanel; }
		}

		/// <summary>
		/// Refund Master gridcontrol
		/// </summary>
		public GridControl GridControlRefund {
			get { return myGridControlRefund; }
		}
		
		/// <summary>
		/// KnockOff DocDetail gridcontrol
		/// </summary>
		public GridControl GridControlKnockOff {
			get { return myGridControlKnockOff; }
		}	
		/// <summary>
		/// Tab Control
		/// </summary>
		public XtraTabControl TabControl {
			get { return myTabControl; }
		}

		/// <summary>
		/// Refund Master Data Table
		/// </summary>
		public DataTable MasterTable {
			// Read through the refund entity on each access rather than cached, so it reflects the
			// entity's current table.
			get { return myRefund.ARRefundTable; }
		}
		
		/// <summary>
		/// KnockOff Data Table
		/// </summary>
		public DataTable DetailTable {
			get { return myRefund.ARRefundDTLTable; }
		}
		
		/// <summary>
		/// Window Mode
		/// </summary>
		public EditWindowMode EditWindowMode {
			get {
				// Any action other than New or Edit, including values added to
				// ARRefundFormAction later, maps to View.
				switch (myAction)
				{
					case ARRefundFormAction.New: return EditWindowMode.New;
					case ARRefundFormAction.Edit: return EditWindowMode.Edit;
					default: return EditWindowMode.View;
				}
			}
		}
		#endregion
	}

	/// <summary>
	/// Agruments used by AR Refund Maintenance Form Initialization
	/// </summary>
	public class FormInitializeEventArgs : FormEventArgs {
		public FormInitializeEventArgs(ARRefundEntity doc, PanelControl headerPanel, GridControl gridControl,GridControl gridControlKnockOff, XtraTabControl tabControl, ARRefundFormAction action) 
		: base(doc, headerPanel, gridControl, gridControlKnockOff, tabControl, action) {}
	}

	/// <summary>
	/// Agruments used when AR Refund Maintenance Form is Closed
	/// </summary>
	public class FormClosedEventArgs : FormEventArgs {
		public FormClosedEventArgs(ARRefundEntity doc, PanelControl headerPanel, GridControl gridControl, GridControl gridControlKnockOff, XtraTabControl tabControl, ARRefundFormAction action)
		: base(doc, headerPanel, gridControl, gridControlKnockOff, tabControl, action) {}
	}
	/// <summary>
	/// AR Refund Knock Off Record
	/// </summary>
	public class ARRefundKnockOffRecord : CYDETOR.TelroNex.Data.BaseRecord {
		internal ARRefundKnockOffRecord(DataRow row): base(row) {}

		
		/// <summary>
		/// Selected
		/// </summary>
		public bool Selected {
			// A missing or unrecognised Select value is interpreted by TextToBoolean, not by this
			// record.
			get { return CYDETOR.Data.Convert.TextToBoolean(myRow["Select"]); }
		}

		/// <summary>
		/// KnockOff Doc Type
		/// </summary>
		public string KnockOffDocType {
			get { return myRow["Type"].ToString(); }
		}

		/// <summary>
		/// KnockOff Doc Key
		/// </summary>
		public long KnockOffDocKey {
			// DocKey is read through the project Convert helper, so null and DBNull handling
			// follows that helper.
			get { return CYDETOR.Data.Convert.ToInt64(myRow["DocKey"]); }
		}

		/// <summary>
		/// KnockOff Doc Date
		/// </summary>
		public DateTime KnockOffDocDate {
			get { return CYDETOR.Data.Convert.ToDateTime(myRow["DocDate"]); }
		}
		
		/// <summary>
		/// KnockOff Doc No
		/// </summary>
		public string KnockOffDocNo {
			get { return myRow["DocNo"].ToString(); }
		}	
		
		/// <summary>
		/// UnappliedAmt
		/// </summary>
		public decimal UnappliedAmt {
			get { return CYDETOR.Data.Convert.ToDecimal(myRow["UnappliedAmt"]); }
		}

		/// <summary>
		///  Outstanding Amount (Local Currency)
		/// </summary>
		public decimal OutstandingAmount {
			get { return CYDETOR.Data.Convert.ToDecimal(myRow["Outstanding"]); }
		}
		
		/// <summary>
		///  Refund Amount (Local Currency)
		/// </summary>
		public decimal RefundAmt {
			get { return CYDETOR.Data.Convert.ToDecimal(myRow["RefundAmt"]); }
			set { myRow["RefundAmt"] = value; }
		}			
	}

	/// <summary>
	/// Arguments used by AR Refund GridViewDetail ColumnChanged Event
	/// </summary>
	public class ARRefundKnockOffColumnChangedEventArgs : ARRefundEventArgs {
		private string myColumnName;
		private DataRow myKnockOffRow;

		/// <summary>
		/// Internal so only this assembly raises the event; columnName is the column that changed
		/// on knockOffRow.
		/// </summary>
		internal ARRefundKnockOffColumnChangedEventArgs(string columnName, ARRefundEntity refund, DataRow knockOffRow, DBSetting setting)
		: base(refund, setting) 
		{
			this.myColumnName = columnName;
			this.myKnockOffRow = knockOffRow;
		}
	
		/// <summary>
		/// The changed ColumnName
		/// </summary>
		public string ChangedColumnName {
			get { return myColumnName; }
		}
		
		/// <summary>
		/// Current KnockOffRecord
		/// </summary>
		public ARRefundKnockOffRecord CurrentKnockOffRecord
		{
			get{
				// A new record wrapping the same row is built on every read; writes through it
				// change the underlying row directly.
				return new ARRefundKnockOffRecord(myKnockOffRow);
			}
		}
	}


	#endregion
}

/// <summary>
/// Class used to control the behaviour of FormARRefundEdit
/// </summary>
public class FormARRefundEditOption {
	/// <summary>
	/// Set as false to hide Proceed New button for childs form used. Default = true.
	/// </summary>
	public bool ShowProceedNewRefund { get; set; } = true;
}
}

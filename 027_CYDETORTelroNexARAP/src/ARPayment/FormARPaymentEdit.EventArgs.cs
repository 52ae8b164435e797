/*
 * Supplies the helper types that the AR payment edit form passes to its handlers and filters.
 * FormEventArgs and its initialize and closed subclasses bundle the payment entity with the form's
 * header panel, two grids and tab control. They expose the entity's master and detail tables and
 * map the form action to an edit window mode. The two knock-off event-arg classes each carry one
 * knock-off DataRow and expose it through ARPaymentKnockOffRecord, whose setters write into that
 * row. MyFilterOption configures the grid and tab pages for the Enter-key filter, and
 * FormARPaymentEditOption holds one form setting.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Utils;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.ARPayment
{
	public partial class FormARPaymentEdit : DevExpress.XtraEditors.XtraForm
	{
		#region FilterOption
        private class MyFilterOption : CYDETOR.Application.EnterKeyMessageFilter.FilterOption
        {
            public MyFilterOption()
            {
                this.AddGridControl("gridControl1");
                this.SetNoFilterTabPage("tabPageExternalLink");
                this.SetNoFilterTabPage("tabPageNote");
            }

            protected override bool CanDelete(DataRow row)
            {
                // A row may be deleted only while another row remains in the table's default view
                // and its PaymentMethod is blank. A DBNull value also counts as blank, because its
                // ToString returns an empty string. With one visible row, Count is 1 and the check
                // fails, so the last row is kept even when its payment method is empty.
                return row.Table.DefaultView.Count > 1 && row["PaymentMethod"].ToString().Length == 0;
            }
        }
		#endregion

		#region FormEvent Args

		public class FormEventArgs
		{
			/// <summary>
			/// These are references handed in by the form, not copies, so handlers read and change
			/// the live entity and controls.
			/// </summary>
			private ARPaymentEntity myPayment;
			private DevExpress.XtraEditors.PanelControl myHeaderPanel;
			private DevExpress.XtraGrid.GridControl myGridControlPayment;
			private DevExpress.XtraGrid.GridControl myGridControlKnockOff;
			private DevExpress.XtraTab.XtraTabControl myTabControl;

			private ARPaymentFormAction myAction;

			public FormEventArgs(ARPaymentEntity doc, DevExpress.XtraEditors.PanelControl headerPanel,
                DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraGrid.GridControl gridControlKnockOff, DevExpress.XtraTab.XtraTabControl tabControl,
				ARPaymentFormAction action)
			{
				myPayment = doc;
				myHeaderPanel = headerPanel;
				myGridControlPayment = gridControl;
                myGridControlKnockOff = gridControlKnockOff;
				myTabControl = tabControl;
				myAction = action;
			}

			public DevExpress.XtraEditors.PanelControl HeaderPanel
			{
				get { return myHeaderPanel; }
			}

			public DevExpress.XtraGrid.GridControl GridControlPayment
			{
				get { return myGridControlPayment; }
			}

            public DevExpress.XtraGrid.GridControl GridControlKnockOff
			{
                get { return myGridControlKnockOff; }
			}

			public DevExpress.XtraTab.XtraTabControl TabControl
			{
				get { return myTabControl; }
			}

			public DataTable MasterTable
			{
				// This is read through the entity on each access, not cached, so it returns
				// whatever table the entity holds at that moment.
				get { return myPayment.ARPaymentTable; }
			}

			public DataTable DetailTable
			{
				get { return myPayment.ARPaymentDTLTable; }
			}

			public EditWindowMode EditWindowMode
			{
				get
				{
					// Any action other than New or Edit falls through to View, so an action value
					// that is not mapped here opens the form read-only.
					if (myAction == ARPaymentFormAction.New)
						return EditWindowMode.New;
					if (myAction == ARPaymentFormAction.Edit)
						return EditWindowMode.Edit;
					return EditWindowMode.View;
				}
			}
		}

		public class FormInitializeEventArgs : FormEventArgs
		{
			public FormInitializeEventArgs(ARPaymentEntity doc, DevExpress.XtraEditors.PanelControl headerPanel,
                DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraGrid.GridControl gridControlKnockOff, DevExpress.XtraTab.XtraTabControl tabControl,
				ARPaymentFormAction action)
				: base(doc, headerPanel, gridControl, gridControlKnockOff, tabControl, action)
			{
			}
		}

		public class FormClosedEventArgs : FormEventArgs
		{
			public FormClosedEventArgs(ARPaymentEntity doc, DevExpress.XtraEditors.PanelControl headerPanel,
                DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraGrid.GridControl gridControlKnockOff, DevExpress.XtraTab.XtraTabControl tabControl,
				ARPaymentFormAction action)
				: base(doc, headerPanel, gridControl, gridControlKnockOff, tabControl, action)
			{
			}
		}

		public class ARPaymentWithDiscountEventArgs : ARPaymentEventArgs
		{
			private DataRow myKnockOffRow;

			internal ARPaymentWithDiscountEventArgs(ARPaymentEntity payment, DataRow knockOffRow, DBSetting setting)
				: base(payment, setting)
			{
				myKnockOffRow = knockOffRow;
			}

			public ARPaymentKnockOffRecord CurrentKnockOffRecord
			{
				get
				{
					// A new wrapper is built on every access. ARPaymentKnockOffRecord declares no
					// fields of its own, so its properties read and set columns of the record's
					// row.
					return new ARPaymentKnockOffRecord(myKnockOffRow);
				}
			}
		}

		public class ARPaymentKnockOffRecord : BaseRecord
		{
			internal ARPaymentKnockOffRecord(DataRow row)
				: base(row)
			{
			}

            public bool Selected
            {
                get
                {
                    // Each getter reads the current cell at call time, using the column names of
                    // the knock-off table. The boolean, date and number conversions use the
                    // CYDETOR Convert alias imported above, not System.Convert.
                    return Convert.TextToBoolean(myRow["Select"]);
                }
            }

			public string KnockOffDocType
			{
				get
				{
					return myRow["Type"].ToString();
				}
			}

			public long KnockOffDocKey
			{
                get
				{
                    return Convert.ToInt64(myRow["DocKey"]);
				}
			}

            public DateTime KnockOffDocDate
			{
				get
				{
                    return Convert.ToDateTime(myRow["DocDate"]);
				}
			}

			public string KnockOffDocNo
			{
				get
				{
					return myRow["DocNo"].ToString();
				}
			}

			public decimal OriginalAmount
			{
				get
				{
					return Convert.ToDecimal(myRow["OrgAmt"]);
				}
			}

			public decimal OutstandingAmount
			{
				get
				{
					return Convert.ToDecimal(myRow["Outstanding"]);
				}
			}

			public DateTime KnockOffDueDate
			{
				get
				{
					return Convert.ToDateTime(myRow["DueDate"]);
				}
			}

			public decimal DiscountPercent
			{
				get
				{
					return Convert.ToDecimal(myRow["DiscountPercent"]);
				}
				set
				{
					// Setters assign the value straight to the cell. Changing DiscountPercent here
					// does not recompute DiscountAmt or PaidAmt, so any related columns must be
					// updated separately.
					myRow["DiscountPercent"] = value;
				}
			}

			public decimal PaidAmount
			{
				get
				{
					return Convert.ToDecimal(myRow["PaidAmt"]);
				}
				set
				{
					myRow["PaidAmt"] = value;
				}
			}

			public bool WithDiscount
			{
				get
				{
					return Convert.TextToBoolean(myRow["WithDiscount"]);
				}
				set
				{
					myRow["WithDiscount"] = value;
				}
			}

			public decimal DiscountAmount
			{
				get
				{
					return Convert.ToDecimal(myRow["DiscountAmt"]);
				}
				set
				{
					myRow["DiscountAmt"] = value;
				}
			}
		}

		public class ARPaymentKnockOffColumnChangedEventArgs : ARPaymentEventArgs
		{
			/// <summary>
			/// This is the name of the knock-off column that changed, paired with the row it
			/// changed in, so a handler can act only on the columns it cares about.
			/// </summary>
			string myColumnName;
			private DataRow myKnockOffRow;

			internal ARPaymentKnockOffColumnChangedEventArgs(string columnName, ARPaymentEntity payment, DataRow knockOffRow, DBSetting setting)
				: base(payment, setting)
			{
				myColumnName = columnName;
				myKnockOffRow = knockOffRow;
			}

			public string ChangedColumnName
			{
				get
				{
					return myColumnName;
				}
			}

			public ARPaymentKnockOffRecord CurrentKnockOffRecord
			{
				get
				{
					return new ARPaymentKnockOffRecord(myKnockOffRow);
				}
			}
		}

		#endregion
	}

	#region FormARPaymentEditOption

	/// <summary>
	/// Holds settings for the payment edit form. A new instance leaves the proceed prompt turned
	/// on, because the property defaults to true.
	/// </summary>
	public class FormARPaymentEditOption
	{
        /// <summary>
        /// Show Popup prompt to ask user if user wants to proceed with a new payment after the current is saved
        /// </summary>
        public bool ShowProceedNewPayment { get; set; } = true;
	}

	#endregion
}

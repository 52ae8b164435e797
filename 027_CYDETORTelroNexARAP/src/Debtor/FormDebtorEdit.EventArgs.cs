/*
 * Nested argument classes carry a debtor edit form's state to event handlers: the debtor entity,
 * header panel, tab control and form action. The base class exposes the entity's database setting
 * and debtor table directly, and maps the action to an edit window mode. The initialize and closed
 * variants add nothing beyond the base constructor.
 */
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using CYDETOR.TelroNex.Document;
using CYDETOR.Data;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.ARAP.Debtor
{
	public partial class FormDebtorEdit : DevExpress.XtraEditors.XtraForm
	{
		public class FormEventArgs
		{
			private DebtorEntity myDebtor;
			private PanelControl myHeaderPanel;
			private DevExpress.XtraTab.XtraTabControl myTabControl;
			private DebtorFormAction myAction;
			#region Constructor
			/// <summary>
			/// Stores the references as given, with no null check.
			/// </summary>
			public FormEventArgs(DebtorEntity doc, PanelControl headerPanel, DevExpress.XtraTab.XtraTabControl tabControl, DebtorFormAction action)
			{
				this.myDebtor = doc;
				this.myHeaderPanel = headerPanel;
				this.myTabControl = tabControl;
				this.myAction = action;
			}
			#endregion
			#region Public Properties
			/// <summary>
			/// Read through the entity on each access, so a null debtor passed to the constructor
			/// fails here, not at construction.
			/// </summary>
			public DBSetting DBSetting { get { return this.myDebtor.DBSetting; } }
			public PanelControl HeaderPanel { get { return this.myHeaderPanel; } }
			public DevExpress.XtraTab.XtraTabControl TabControl { get { return this.myTabControl; } }
			public DataTable MasterTable { get { return this.myDebtor.DebtorTable; } }
			public EditWindowMode EditWindowMode
			{
				get 
				{ 
					// Only New and Edit are matched; every other action value falls through to
					// View, so a new action needs its own branch here to be editable.
					if (this.myAction == DebtorFormAction.New)
						return EditWindowMode.New; 
					else if (this.myAction == DebtorFormAction.Edit)
						return EditWindowMode.Edit; 
					else 
						return EditWindowMode.View; 
				}
			}
			#endregion
		}

		/// <summary>
		/// Differs from the base only by type; the same four values pass straight through.
		/// </summary>
		public class FormInitializeEventArgs : FormDebtorEdit.FormEventArgs
		{
			#region Constructor
			public FormInitializeEventArgs(DebtorEntity doc, PanelControl headerPanel, DevExpress.XtraTab.XtraTabControl tabControl, DebtorFormAction action)
				: base(doc, headerPanel, tabControl, action)
			{
			}
			#endregion
		}
		public class FormClosedEventArgs : FormDebtorEdit.FormEventArgs
		{
			#region Constructor
			public FormClosedEventArgs(DebtorEntity doc, PanelControl headerPanel, DevExpress.XtraTab.XtraTabControl tabControl, DebtorFormAction action)
				: base(doc, headerPanel, tabControl, action)
			{
			}
			#endregion
		}
	}

}

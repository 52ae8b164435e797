/*
 * Supplies the small option and event-argument types used around the AP deposit entry form.
 * FormEventArgs bundles one deposit document with the form's header panel, grid control and tab
 * control. It exposes the document's master, detail and refund tables and an edit mode derived
 * from the document's action. The initialize and closed argument types add nothing to that base,
 * so handlers see the same data through either. A nested filter option and two option classes
 * carry form settings.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.XtraUtils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Document;

namespace CYDETOR.TelroNex.ARAP.APDeposit
{
	public partial class FormAPDepositEntry : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Enter-key filter option for this form; its constructor marks two tab pages, referred to
		/// by name, as not filtered.
		/// </summary>
		private class MyFilterOption : EnterKeyMessageFilter.FilterOption
		{
			public MyFilterOption()
			{
				SetNoFilterTabPage("tabPageExternalLink");
				SetNoFilterTabPage("tabPageNote");
			}
		}
	}

    public class FormAPDepositEditOption
    {
        public bool ShowProceedNewDeposit { get; set; }

        public FormAPDepositEditOption()
        {
            // Defaults to true, so the flag is on unless a caller clears it after construction.
            ShowProceedNewDeposit = true;
        }
    }

    /// <summary>
    /// Marked serializable so an instance holding the single keep-after-save flag can be serialized
    /// as a whole.
    /// </summary>
    [Serializable]
    public class APDepositKeepAfterSave
    {
        public bool CheckKeepAfterSave;
    }

    public class FormEventArgs
    {
        private APDeposit myAPDeposit;
        private DevExpress.XtraEditors.PanelControl myHeaderPanel;
        private DevExpress.XtraGrid.GridControl myGridControl;
        private DevExpress.XtraTab.XtraTabControl myTabControl;

        public FormEventArgs(APDeposit doc, PanelControl headerPanel, DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraTab.XtraTabControl tabControl)
        {
            this.myAPDeposit = doc;
            this.myHeaderPanel = headerPanel;
            this.myGridControl = gridControl;
            this.myTabControl = tabControl;
        }

        public DevExpress.XtraEditors.PanelControl HeaderPanel { get { return myHeaderPanel; } }
        public DevExpress.XtraGrid.GridControl GridControl { get { return myGridControl; } }
        public DevExpress.XtraTab.XtraTabControl TabControl { get { return myTabControl; } }

        public APDeposit APDeposit
        {
            get
            {
                return this.myAPDeposit;
            }
        }

        /// <summary>
        /// The table properties read through to the document on every call, so they return whatever
        /// tables it holds at that moment and throw if the document passed in was null.
        /// </summary>
        public DataTable MasterTable
        {
            get { return this.myAPDeposit.DataTableMaster; }
        }

        public DataTable DetailTable
        {
            get { return this.myAPDeposit.DataTableDetail; }
        }

        public DataTable RefundTable
        {
            get { return this.myAPDeposit.DataTableRefund; }
        }

        public EditWindowMode EditWindowMode
        {
            get
            {
                // New maps to New and Edit maps to Edit; any other action falls back to View.
                if (this.myAPDeposit.Action == APDepositAction.New)
                    return EditWindowMode.New;
                else if (this.myAPDeposit.Action == APDepositAction.Edit)
                    return EditWindowMode.Edit;
                else
                    return EditWindowMode.View;
            }
        }
    }

    public class FormInitializeEventArgs : FormEventArgs
    {
        public FormInitializeEventArgs(APDeposit doc, PanelControl headerPanel, DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraTab.XtraTabControl tabControl)
            : base(doc, headerPanel, gridControl, tabControl)
        {
        }
    }

    public class FormClosedEventArgs : FormEventArgs
    {
        public FormClosedEventArgs(APDeposit doc, PanelControl headerPanel, DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraTab.XtraTabControl tabControl)
            : base(doc, headerPanel, gridControl, tabControl)
        {
        }
    }
}

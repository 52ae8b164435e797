using System.Data;
namespace CYDETOR.TelroNex.ARAP.CreditorAging
{
    partial class FormCreditorAging
    {
    	///<summary>
    	/// Clean up any resources being used.
    	///</summary>
    	///<param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    	protected override void Dispose(bool disposing)
    	{
            if (disposing)
            {
                CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
                this.SaveCriteriaToDisk();
                this.SaveReportOptionToDisk();
            }
    		if (disposing && (components != null))
    		{
    			components.Dispose();
    		}
    		base.Dispose(disposing);
    	}

        public class FormEventArgs
        {
            private DevExpress.XtraEditors.PanelControl myPanelAdvancedCriteria;
            private DevExpress.XtraEditors.PanelControl myPanelBasicCriteria;
            private DevExpress.XtraEditors.PanelControl myPanelButtons;
            private DevExpress.XtraTab.XtraTabControl myTabControl;
            private DevExpress.XtraGrid.GridControl myGridControl;
            private FormCreditorAging myForm;
            private CreditorAging myCommand;

            public FormEventArgs(DevExpress.XtraEditors.PanelControl pnlAdvancedCriteria, DevExpress.XtraEditors.PanelControl pnlBasicCriteria,
                DevExpress.XtraEditors.PanelControl pnlButtons, DevExpress.XtraTab.XtraTabControl tabControl, DevExpress.XtraGrid.GridControl gridControl, FormCreditorAging form, CreditorAging cmd)
            {
                myPanelAdvancedCriteria = pnlAdvancedCriteria;
                myPanelBasicCriteria = pnlBasicCriteria;
                myPanelButtons = pnlButtons;
                myTabControl = tabControl;
                myGridControl = gridControl;
                myForm = form;
                myCommand = cmd;
            }

            public CreditorAging Command { get { return myCommand; } }
            public DevExpress.XtraEditors.PanelControl PanelAdvancedCriteria { get { return myPanelAdvancedCriteria; } }
            public DevExpress.XtraEditors.PanelControl PanelBasicCriteria { get { return myPanelBasicCriteria; } }
            public DevExpress.XtraEditors.PanelControl PanelButtons { get { return myPanelButtons; } }
            public DevExpress.XtraTab.XtraTabControl TabControl { get { return myTabControl; } }
            public DevExpress.XtraGrid.GridControl GridControl { get { return myGridControl; } }
            public FormCreditorAging Form { get { return myForm; } }
        }

        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(DevExpress.XtraEditors.PanelControl pnlAdvancedCriteria, DevExpress.XtraEditors.PanelControl pnlBasicCriteria,
                DevExpress.XtraEditors.PanelControl pnlButtons, DevExpress.XtraTab.XtraTabControl tabControl,
                DevExpress.XtraGrid.GridControl gridControl, FormCreditorAging form, CreditorAging cmd) :
                base(pnlAdvancedCriteria, pnlBasicCriteria, pnlButtons, tabControl, gridControl, form, cmd)
            {
            }
        }

        public class FormInquiryEventArgs : FormEventArgs
        {
            private DataTable myResultTable;

            public FormInquiryEventArgs(DevExpress.XtraEditors.PanelControl pnlAdvancedCriteria, DevExpress.XtraEditors.PanelControl pnlBasicCriteria,
                DevExpress.XtraEditors.PanelControl pnlButtons, DevExpress.XtraTab.XtraTabControl tabControl,
                DevExpress.XtraGrid.GridControl gridControl, FormCreditorAging form, DataTable resultTable, CreditorAging cmd)
                : base(pnlAdvancedCriteria, pnlBasicCriteria, pnlButtons, tabControl, gridControl, form, cmd)
            {
                myResultTable = resultTable;
            }

            public DataTable ResultTable { get { return myResultTable; } }
        }
    }
}

/*
 * Lists a sales agent's commission rows in a read-only grid and lets the user add, edit or delete
 * them one at a time. The grid's data comes from the sales agent entity when the form loads.
 * Adding and editing obtain a commission entity from that same sales agent and hand it to the
 * modal edit dialog, while deleting goes straight through the sales agent after a confirmation.
 * Rows are identified by their WithinDay value, read from the focused grid row and converted to a
 * 16-bit integer. Keyboard shortcuts and double-clicks are routed to the same buttons.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Converter=CYDETOR.Data.Convert;

using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ActivityStream;
using DevExpress.XtraGrid.Columns;
using CYDETOR.TelroNex.Controls;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex;

namespace CYDETOR.TelroNex.GeneralMaint.SalesAgent
{
	public class FormCommissionMaint : DevExpress.XtraEditors.XtraForm
	{
		private SalesAgentEntity mySalesAgentEntity;
		private CYDETOR.Data.DBSetting myDBSetting;
		protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
		private System.ComponentModel.IContainer components;
		private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
		private DevExpress.XtraEditors.SimpleButton btnAdd;
		private DevExpress.XtraEditors.SimpleButton btnDelete;
		private DevExpress.XtraEditors.SimpleButton btnEdit;
		private DevExpress.XtraGrid.Columns.GridColumn colPercentage;
		private DevExpress.XtraGrid.Columns.GridColumn colSalesAgent;
		private DevExpress.XtraGrid.Columns.GridColumn colWithinDay;
		private DevExpress.XtraGrid.GridControl myGridControl;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private System.Windows.Forms.Panel panel1;

		public FormCommissionMaint(SalesAgentEntity salesAgentEntity, CYDETOR.Data.DBSetting dbSetting)
		{
			InitializeComponent();
					
			this.AfterInitializeComponent();

			this.myDBSetting = dbSetting;
			this.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);			
			this.Icon = Application.Icon;

			this.mySalesAgentEntity = salesAgentEntity;
			FormControlUtil ctlUtil = new FormControlUtil(this.myDBSetting);
			ctlUtil.AddField("Percentage", "Percent"); 
			ctlUtil.InitControls(this);

			CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Sales_Agent_Maintenance.htm");

			// Writes an activity entry naming the logged-in user each time this window is created.
			Activity.Log(dbSetting, "", 0, 0, CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.OpenedSalesAgentCommissionMaintenanceWindow, myUserAuthentication.LoginUserID), "");
		}

		#region Window Events 
		private void DialogCommission_Load(object sender, System.EventArgs e)
		{
			this.Icon = Application.Icon;
			try 
			{
				// If loading fails, the error is shown and the form is closed from inside Load.
				this.myGridControl.DataSource = this.mySalesAgentEntity.LoadCommissionBrowseTable();
			} 
			catch (CYDETOR.Application.AppException ex)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
				this.Close();
			}
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			SalesAgentCommissionEntity entity;
			try
			{
				// If the sales agent cannot create a new commission, the error is shown and no
				// dialog opens.
				entity = this.mySalesAgentEntity.NewSalesAgentCommission(); 
			} 
			catch (CYDETOR.Application.AppException ex) 
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
				return;
			}
			
			// The using block disposes the dialog once ShowDialog returns, whatever its result.
			// The dialog's own OK and closing logic decides whether anything was saved.
			using (FormCommissionEdit dialog = new FormCommissionEdit(entity, this.myDBSetting)) 
			{
				dialog.ShowDialog();
			}
		}

		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			// GetDataRow returns null when no data row is focused, such as on an empty grid, and
			// the button then does nothing.
			DataRow dataRow = this.gridView1.GetDataRow(this.gridView1.FocusedRowHandle);
			if (dataRow != null)
			{
				SalesAgentCommissionEntity entity;
				try
				{
					// The focused row's WithinDay, for example 30, is converted to Int16 and used
					// as the key to fetch that commission from the sales agent.
					entity = this.mySalesAgentEntity.GetSalesAgentCommission(Converter.ToInt16(dataRow["WithinDay"]));
				}
				catch (CYDETOR.Application.AppException ex)
				{
					CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
					return;
				}

				using (FormCommissionEdit dialog = new FormCommissionEdit(entity, this.myDBSetting)) 
				{
					dialog.ShowDialog();
				}
			}
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			// This uses the same focused-row lookup as Edit, so nothing happens without a focused
			// data row.
			DataRow dataRow = this.gridView1.GetDataRow(this.gridView1.FocusedRowHandle);
			if (dataRow != null)
			{
				string code = dataRow["WithinDay"].ToString();
				string entityStr = Localization.Localizer.GetString(GeneralMaintStringId.SAgentMaint_WithinDays);
				// The confirmation text combines the localized WithinDays label with the row's
				// WithinDay value.
				string message = Localization.Localizer.GetString(Localization.CYDETORStringId.Code_DeleteConfirm, entityStr, code);
				if (CYDETOR.Application.AppMessage.ShowConfirmMessage(message))
				{
					try
					{
						mySalesAgentEntity.DeleteSalesAgentCommission(Converter.ToInt16(dataRow["WithinDay"]));
					} 
					catch (CYDETOR.Application.AppException ex) 
					{
						// A failed delete is reported to the user and not rethrown.
						CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
					}
				}
			}
		}
		
		private void DialogCommission_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview is set on the form, so these keys reach this handler before the focused
			// control. Each shortcut clicks its button only when that button is enabled, and each
			// branch returns, so one key triggers at most one action.
			if (e.KeyCode == Keys.Insert && this.btnAdd.Enabled)
			{
				this.btnAdd.PerformClick();
				return; 
			} 
			if (e.KeyCode == Keys.Delete && this.btnDelete.Enabled)
			{
				this.btnDelete.PerformClick();
				return; 
			}
			if (e.KeyCode == Keys.F2 && this.btnEdit.Enabled)			
			{
				this.btnEdit.PerformClick();
				return;
			}
			// Escape closes the window regardless of which buttons are enabled.
			if (e.KeyCode == Keys.Escape)
			{
				this.Close();
				return;
			}
		}
		private void myGridControl_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-clicking anywhere in the grid goes through the Edit button, so the same
			// focused-row check applies.
			if (this.btnEdit.Enabled)
			{
				this.btnEdit.PerformClick();
			}
		}
		
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCommissionMaint));
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
			this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
			this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
			this.myGridControl = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colSalesAgent = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colWithinDay = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPercentage = new DevExpress.XtraGrid.Columns.GridColumn();
			this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.myGridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnDelete);
			this.panel1.Controls.Add(this.btnEdit);
			this.panel1.Controls.Add(this.btnAdd);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// btnDelete
			// 
			resources.ApplyResources(this.btnDelete, "btnDelete");
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnEdit
			// 
			resources.ApplyResources(this.btnEdit, "btnEdit");
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// btnAdd
			// 
			resources.ApplyResources(this.btnAdd, "btnAdd");
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// myGridControl
			// 
			resources.ApplyResources(this.myGridControl, "myGridControl");
			this.myGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.myGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this.myGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
			this.myGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this.myGridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
			this.myGridControl.MainView = this.gridView1;
			this.myGridControl.Name = "myGridControl";
			this.myGridControl.UseEmbeddedNavigator = true;
			this.myGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gridView1});
			this.myGridControl.DoubleClick += new System.EventHandler(this.myGridControl_DoubleClick);
			// 
			// gridView1
			// 
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colSalesAgent,
			this.colWithinDay,
			this.colPercentage});
			this.gridView1.GridControl = this.myGridControl;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsBehavior.Editable = false;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			// 
			// colSalesAgent
			// 
			resources.ApplyResources(this.colSalesAgent, "colSalesAgent");
			this.colSalesAgent.FieldName = "SalesAgent";
			this.colSalesAgent.Name = "colSalesAgent";
			this.colSalesAgent.OptionsColumn.AllowEdit = false;
			this.colSalesAgent.OptionsColumn.ReadOnly = true;
			// 
			// colWithinDay
			// 
			resources.ApplyResources(this.colWithinDay, "colWithinDay");
			this.colWithinDay.FieldName = "WithinDay";
			this.colWithinDay.Name = "colWithinDay";
			this.colWithinDay.OptionsColumn.AllowEdit = false;
			this.colWithinDay.OptionsColumn.ReadOnly = true;
			this.colWithinDay.OptionsFilter.AllowFilter = false;
			// 
			// colPercentage
			// 
			resources.ApplyResources(this.colPercentage, "colPercentage");
			this.colPercentage.FieldName = "Percentage";
			this.colPercentage.Name = "colPercentage";
			this.colPercentage.OptionsColumn.AllowEdit = false;
			this.colPercentage.OptionsColumn.ReadOnly = true;
			// 
			// panelHeader1
			// 
			resources.ApplyResources(this.panelHeader1, "panelHeader1");
			this.panelHeader1.HelpTopicId = "Sales_Agent_Maintenance.htm";
			this.panelHeader1.Name = "panelHeader1";
			// 
			// FormCommissionMaint
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.myGridControl);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panelHeader1);
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormCommissionMaint";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.DialogCommission_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DialogCommission_KeyDown);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.myGridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}

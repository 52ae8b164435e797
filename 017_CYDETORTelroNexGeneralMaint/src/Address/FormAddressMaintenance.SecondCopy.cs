/*
 * Shows address records in a read-only grid and lets the user add, edit or delete them through
 * access-checked buttons, keyboard shortcuts or a double-click. Loading fills the grid from the
 * address command object, while adding and editing happen in a separate dialog. The grid is
 * changed afterwards only through UpdateDataSet, a delegate registered per database setting in the
 * constructor and removed when the form closes, so those two steps must stay paired.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using System.IO;

using CYDETOR.Data;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.GeneralMaint;
using CYDETOR.TelroNex.GeneralMaint.Department;
using DevExpress.XtraEditors;



namespace CYDETOR.TelroNex.GeneralMaint.Address
{
	[SingleInstanceThreadForm]
	public class FormAddressMaintenance : DevExpress.XtraEditors.XtraForm
	{
		private DBSetting myDBSetting;
		AddressCommand myAddressMaint;
		AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;
		protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

		private System.ComponentModel.IContainer components;
		private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
		private DevExpress.XtraEditors.PanelControl panel1;
		private DevExpress.XtraEditors.SimpleButton btnAdd;
		private DevExpress.XtraEditors.SimpleButton btnDelete;
		private DevExpress.XtraEditors.SimpleButton btnEdit;
		private DevExpress.XtraEditors.SimpleButton sbtnPrint;
		private DevExpress.XtraGrid.Columns.GridColumn colAddress1;
		private DevExpress.XtraGrid.Columns.GridColumn colAddress2;
		private DevExpress.XtraGrid.GridControl myGridControl;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraGrid.Columns.GridColumn colName;
		private DevExpress.XtraGrid.Columns.GridColumn colPostCode;
		private DevExpress.XtraGrid.Columns.GridColumn colContact;
		private DevExpress.XtraGrid.Columns.GridColumn colPhone;
		private DevExpress.XtraGrid.Columns.GridColumn colFax;

		public FormAddressMaintenance( DBSetting dbSetting)
		{
			InitializeComponent();
			FormUtils.AfterInitializeComponent( this);
			
			myDBSetting = dbSetting;
			this.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			myAddressMaint = AddressCommand.Create(dbSetting);
			// The delegate is kept in a field so FormClosed can hand the same instance back for
			// removal.
			AddressCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = new AsyncDataSetUpdateDelegate(this.UpdateDataSet));
			CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Address_Maintenance.htm");

			CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.OpenedAddressMaintenanceWindow, this.myUserAuthentication.LoginUserID), "");
		}

		/// <summary>
		/// Finds the grid row by Name, the table's key, then copies or deletes it. An added row is
		/// looked up by its current Name, any other by its Original Name. For example, an address
		/// renamed from "A" to "B" is found under "A" and overwritten with the new values.
		/// </summary>
		private void UpdateDataSet( DataSet ds, AsyncDataSetUpdateAction action)
		{
			DataTable dt = (DataTable)myGridControl.DataSource;

			// Rows.Find needs a primary key, so without one nothing is synced.
			if (dt.PrimaryKey.Length == 0)
				return;

			DataTable newDT = ds.Tables[0];
			string name = 
				newDT.Rows[0].RowState == DataRowState.Added?
				newDT.Rows[0]["Name"].ToString():
				newDT.Rows[0]["Name",DataRowVersion.Original].ToString();
			DataRow dr = dt.Rows.Find( name);
			
			if (action == AsyncDataSetUpdateAction.Update ) 
			{
				if ( dr == null)
				{
					// The new row stays detached until its values are copied, then it is added
					// below.
					dr = dt.NewRow();
				}

				foreach( DataColumn dc in dr.Table.Columns)
				{
					// Only columns present in both tables are copied; the others keep their
					// current or default values.
					int i = newDT.Columns.IndexOf( dc.ColumnName);
					if (i >= 0)
						dr[dc] = newDT.Rows[0][i];
				}
				dr.EndEdit();

				if (dr.RowState == DataRowState.Detached)
				{
					dt.Rows.Add( dr);
				}


				// Scans view row handles, which follow the grid's sorting and filtering, to move
				// focus onto the updated row.
				for (int iNo = 0; iNo < gridView1.RowCount; iNo++)
				{
					DataRow r = gridView1.GetDataRow( iNo);
					if (r != null && r["Name"].ToString() == name)
					{
						gridView1.FocusedRowHandle = iNo;
						break;
					}
				}				
			}
			else
			{
				// Any action other than Update is handled as a delete. AcceptChanges then commits
				// the table, so the row is dropped instead of staying in the Deleted state.
				if (dr != null)
				{
					dr.Delete();
				}						
				dt.AcceptChanges();
			}
		}
		
		/// <summary>
		/// If loading fails the form closes at once, and UDF grid setup and saved layout run only
		/// after a successful load.
		/// </summary>
		private void FormAddressMaintenance_Load(object sender, EventArgs e)
		{
			try 
			{
				myGridControl.DataSource = this.myAddressMaint.LoadDataTableAddress();
			}
			catch (DataAccessException ex)
			{
				AppMessage.ShowErrorMessage( ex.Message);
				this.Close();
				return;
			}

			new TelroNex.UDF.UDFUtil(myDBSetting).SetupGrid(this.gridView1, "Address", false);
			new CustomizeGridLayout(myDBSetting, this.Name, gridView1);
		}

		/// <summary>
		/// KeyPreview lets the form see these keys before the grid does. Each shortcut fires only
		/// while its button is enabled and then goes through the same access check as a click.
		/// </summary>
		void FormAddressMaintenance_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Insert && this.btnAdd.Enabled) 
				this.btnAdd.PerformClick();

			if (e.KeyCode == Keys.Delete && this.btnDelete.Enabled) 
				this.btnDelete.PerformClick();

			if (e.KeyCode == Keys.F2 && this.btnEdit.Enabled) 
				this.btnEdit.PerformClick();

			if (e.KeyCode == Keys.Escape) 
				this.Close();
		}


		private void btnAdd_Click(object sender, EventArgs e)
		{
			if ( !this.myUserAuthentication.AccessRight.IsAccessible( AccessRightStringId.AccessRight_AddressAdd.ToString(), true)) return;

			AddressEntity a;
			try
			{
				a = this.myAddressMaint.NewAddress();
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage( ex.Message);
				return;
			}
			
			// Nothing is refreshed here after the dialog closes; the grid changes only through
			// UpdateDataSet.
			using ( DialogAddressMaintenance f = new DialogAddressMaintenance( a))
				f.ShowDialog();
		}

		private void btnEdit_Click(object sender, EventArgs e)
		{
			if ( !this.myUserAuthentication.AccessRight.IsAccessible( AccessRightStringId.AccessRight_AddressEdit.ToString(), true)) return;

			// With no focused data row, for example an empty grid, the click does nothing.
			DataRow drFocused = gridView1.GetDataRow( gridView1.FocusedRowHandle);
			if (drFocused != null)
			{
				AddressEntity a;
				try
				{
					
					a = this.myAddressMaint.GetAddress(drFocused["Name"].ToString());
				}
				catch (AppException ex)
				{
					AppMessage.ShowErrorMessage( ex.Message);
					return;
				}
				
				using ( DialogAddressMaintenance f = new DialogAddressMaintenance( a))
					f.ShowDialog();
			}
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			if ( !this.myUserAuthentication.AccessRight.IsAccessible( AccessRightStringId.AccessRight_AddressDelete.ToString(), true)) return;
			DataRow drFocused = gridView1.GetDataRow( gridView1.FocusedRowHandle);
			if (drFocused != null)
			{
				string sName = drFocused["Name"].ToString();
				if ( !AppMessage.ShowConfirmMessage( Localizer.GetString(GeneralMaintStringId.ConfirmMsg_DeleteAddress, sName)) ) return;

				try
				{
					
					// The grid row is not removed here; only errors are reported.
					this.myAddressMaint.DeleteAddress(sName);
				}
				catch (System.Data.DBConcurrencyException)
				{
					AppMessage.ShowErrorMessage( Localizer.GetString(GeneralMaintStringId.ErrorRowUpdatedOrDeleted) );					
				}
				catch (CYDETOR.TelroNex.ContextException.MissingMasterDataException ex)
				{
					AppMessage.ShowErrorMessage( Localizer.GetString(GeneralMaintStringId.ErrorMsg_DeletionAddressFails, sName, CYDETOR.TelroNex.Data.DataHelper.GetDisplayName(ex.DepentByTableName)));
				}
				catch (CYDETOR.Data.DataAccessException ex)
				{
					AppMessage.ShowErrorMessage( ex.Message);
				}
			}						
		}

		private void sbtnPrint_Click(object sender, EventArgs e)	{
			CommandCenter.PrintArea();	
		}

		private void FormAddressMaintenance_FormClosed(object sender, FormClosedEventArgs e) {
			// Clearing the field makes the removal happen only once.
			if (myUpdateDataSetDelegate != null)  {
				AddressCommand.DataSetUpdate.Remove( myDBSetting, myUpdateDataSetDelegate);
				myUpdateDataSetDelegate = null;
			}
		}

		private void myGridControl_DoubleClick(object sender, EventArgs e) {
			if (btnEdit.Enabled)
				btnEdit.PerformClick();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The view is not editable; each column's FieldName must match a column of the loaded
		/// table, such as Phone1 and Fax1.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAddressMaintenance));
			this.myGridControl = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colAddress1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colAddress2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPostCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colContact = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPhone = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colFax = new DevExpress.XtraGrid.Columns.GridColumn();
			this.panel1 = new DevExpress.XtraEditors.PanelControl();
			this.sbtnPrint = new DevExpress.XtraEditors.SimpleButton();
			this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
			this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
			this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
			this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
			((System.ComponentModel.ISupportInitialize)(this.myGridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// myGridControl
			// 
			resources.ApplyResources(this.myGridControl, "myGridControl");
			this.myGridControl.EmbeddedNavigator.AccessibleDescription = resources.GetString("myGridControl.EmbeddedNavigator.AccessibleDescription");
			this.myGridControl.EmbeddedNavigator.AccessibleName = resources.GetString("myGridControl.EmbeddedNavigator.AccessibleName");
			this.myGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("myGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip")));
			this.myGridControl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("myGridControl.EmbeddedNavigator.Anchor")));
			this.myGridControl.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("myGridControl.EmbeddedNavigator.BackgroundImage")));
			this.myGridControl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("myGridControl.EmbeddedNavigator.BackgroundImageLayout")));
			this.myGridControl.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("myGridControl.EmbeddedNavigator.Buttons.Append.Hint");
			this.myGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.myGridControl.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("myGridControl.EmbeddedNavigator.Buttons.CancelEdit.Hint");
			this.myGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this.myGridControl.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("myGridControl.EmbeddedNavigator.Buttons.Edit.Hint");
			this.myGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
			this.myGridControl.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("myGridControl.EmbeddedNavigator.Buttons.EndEdit.Hint");
			this.myGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this.myGridControl.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("myGridControl.EmbeddedNavigator.Buttons.Remove.Hint");
			this.myGridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
			this.myGridControl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("myGridControl.EmbeddedNavigator.ImeMode")));
			this.myGridControl.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("myGridControl.EmbeddedNavigator.MaximumSize")));
			this.myGridControl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("myGridControl.EmbeddedNavigator.TextLocation")));
			this.myGridControl.EmbeddedNavigator.ToolTip = resources.GetString("myGridControl.EmbeddedNavigator.ToolTip");
			this.myGridControl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("myGridControl.EmbeddedNavigator.ToolTipIconType")));
			this.myGridControl.EmbeddedNavigator.ToolTipTitle = resources.GetString("myGridControl.EmbeddedNavigator.ToolTipTitle");
			this.myGridControl.MainView = this.gridView1;
			this.myGridControl.Name = "myGridControl";
			this.myGridControl.UseEmbeddedNavigator = true;
			this.myGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
				this.gridView1});
			this.myGridControl.DoubleClick += new System.EventHandler(this.myGridControl_DoubleClick);
			// 
			// gridView1
			// 
			resources.ApplyResources(this.gridView1, "gridView1");
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
				this.colName,
				this.colAddress1,
				this.colAddress2,
				this.colPostCode,
				this.colContact,
				this.colPhone,
				this.colFax});
			this.gridView1.GridControl = this.myGridControl;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsBehavior.Editable = false;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			// 
			// colName
			// 
			resources.ApplyResources(this.colName, "colName");
			this.colName.FieldName = "Name";
			this.colName.Name = "colName";
			// 
			// colAddress1
			// 
			resources.ApplyResources(this.colAddress1, "colAddress1");
			this.colAddress1.FieldName = "Address1";
			this.colAddress1.Name = "colAddress1";
			this.colAddress1.OptionsColumn.AllowEdit = false;
			this.colAddress1.OptionsColumn.ReadOnly = true;
			this.colAddress1.OptionsFilter.AllowFilter = false;
			// 
			// colAddress2
			// 
			resources.ApplyResources(this.colAddress2, "colAddress2");
			this.colAddress2.FieldName = "Address2";
			this.colAddress2.Name = "colAddress2";
			this.colAddress2.OptionsColumn.AllowEdit = false;
			this.colAddress2.OptionsColumn.ReadOnly = true;
			// 
			// colPostCode
			// 
			resources.ApplyResources(this.colPostCode, "colPostCode");
			this.colPostCode.FieldName = "PostCode";
			this.colPostCode.Name = "colPostCode";
			// 
			// colContact
			// 
			resources.ApplyResources(this.colContact, "colContact");
			this.colContact.FieldName = "Contact";
			this.colContact.Name = "colContact";
			// 
			// colPhone
			// 
			resources.ApplyResources(this.colPhone, "colPhone");
			this.colPhone.FieldName = "Phone1";
			this.colPhone.Name = "colPhone";
			// 
			// colFax
			// 
			resources.ApplyResources(this.colFax, "colFax");
			this.colFax.FieldName = "Fax1";
			this.colFax.Name = "colFax";
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panel1.Controls.Add(this.sbtnPrint);
			this.panel1.Controls.Add(this.btnDelete);
			this.panel1.Controls.Add(this.btnEdit);
			this.panel1.Controls.Add(this.btnAdd);
			this.panel1.Name = "panel1";
			// 
			// sbtnPrint
			// 
			resources.ApplyResources(this.sbtnPrint, "sbtnPrint");
			this.sbtnPrint.Name = "sbtnPrint";
			this.sbtnPrint.Click += new System.EventHandler(this.sbtnPrint_Click);
			// 
			// btnDelete
			// 
			resources.ApplyResources(this.btnDelete, "btnDelete");
			this.btnDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("btnDelete.Appearance.ForeColor")));
			this.btnDelete.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("btnDelete.Appearance.GradientMode")));
			this.btnDelete.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Appearance.Image")));
			this.btnDelete.Appearance.Options.UseForeColor = true;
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
			// panelHeader1
			// 
			resources.ApplyResources(this.panelHeader1, "panelHeader1");
			this.panelHeader1.HelpTopicId = "Address_Maintenance.htm";
			this.panelHeader1.Name = "panelHeader1";
			// 
			// FormAddressMaintenance
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.myGridControl);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panelHeader1);
			this.KeyPreview = true;
			this.Name = "FormAddressMaintenance";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormAddressMaintenance_FormClosed);
			this.Load += new System.EventHandler(this.FormAddressMaintenance_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormAddressMaintenance_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.myGridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}

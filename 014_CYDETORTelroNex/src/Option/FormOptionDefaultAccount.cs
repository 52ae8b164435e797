/*
 * Shows the default ledger accounts as a two-column grid, pairing each localized label with an
 * account code read from the database registry, and writes edited codes back. A host calls
 * LoadData, which fills the grid only once, and later calls SaveData, which writes only after an
 * editor change has set the modified flag and then reloads the default-account settings. Load and
 * save share a fixed row order: save matches rows to registry keys purely by position, so both
 * must apply the same edition and module checks in the same order. Focus changes swap the value
 * column's lookup editor so that the balance stock row uses its own account list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Option;
using CYDETOR.TelroNex.LicenseControl;

namespace CYDETOR.TelroNex.Option
{
    public class FormOptionDefaultAccount : DevExpress.XtraEditors.XtraForm
	{
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditAccNo;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditStockAccNo;
		private DevExpress.XtraGrid.Columns.GridColumn colDefaultAccountName;
		private DevExpress.XtraGrid.Columns.GridColumn colDefaultAccountValue;
		private DevExpress.XtraGrid.GridControl gridControlDefaultAccount;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewDefaultAccount;
		private System.Windows.Forms.Panel pnlDefaultAccount;

		private CYDETOR.Data.DBSetting myDBSetting;
		/// <summary>
		/// Set to true by Modified whenever either lookup editor's value changes; LoadData resets
		/// it to false after its first fill so that loading itself does not count as an edit.
		/// </summary>
		private bool myModified;
		/// <summary>
		/// Guards LoadData so that later calls keep the user's unsaved grid edits instead of
		/// re-reading the registry.
		/// </summary>
		private bool myLoaded;
		/// <summary>
		/// Label of the balance stock row, captured only when that row is added; the focus handler
		/// compares row names with it to pick the editor.
		/// </summary>
		private string myBalanceStockAccountName = "";

        public FormOptionDefaultAccount(CYDETOR.Data.DBSetting dbSetting)
        {
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			myDBSetting=dbSetting;
        }


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{

			if( disposing )
			{
				if (components != null)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CYDETOR.TelroNex.Option.FormOptionDefaultAccount));
			this.pnlDefaultAccount = new System.Windows.Forms.Panel();
			this.gridControlDefaultAccount = new DevExpress.XtraGrid.GridControl();
			this.gridViewDefaultAccount = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colDefaultAccountName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDefaultAccountValue = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemLookUpEditAccNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.repositoryItemLookUpEditStockAccNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.pnlDefaultAccount.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControlDefaultAccount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewDefaultAccount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditAccNo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditStockAccNo)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlDefaultAccount
			// 
			this.pnlDefaultAccount.Controls.Add(this.gridControlDefaultAccount);
			resources.ApplyResources(this.pnlDefaultAccount, "pnlDefaultAccount");
			this.pnlDefaultAccount.Name = "pnlDefaultAccount";
			// 
			// gridControlDefaultAccount
			// 
			resources.ApplyResources(this.gridControlDefaultAccount, "gridControlDefaultAccount");
			this.gridControlDefaultAccount.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.gridControlDefaultAccount.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this.gridControlDefaultAccount.EmbeddedNavigator.Buttons.Edit.Visible = false;
			this.gridControlDefaultAccount.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this.gridControlDefaultAccount.EmbeddedNavigator.Buttons.Remove.Visible = false;
			this.gridControlDefaultAccount.MainView = this.gridViewDefaultAccount;
			this.gridControlDefaultAccount.Name = "gridControlDefaultAccount";
			this.gridControlDefaultAccount.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEditAccNo,
            this.repositoryItemLookUpEditStockAccNo});
			this.gridControlDefaultAccount.UseEmbeddedNavigator = true;
			this.gridControlDefaultAccount.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewDefaultAccount});
			// 
			// gridViewDefaultAccount
			// 
			this.gridViewDefaultAccount.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDefaultAccountName,
            this.colDefaultAccountValue});
			this.gridViewDefaultAccount.GridControl = this.gridControlDefaultAccount;
			this.gridViewDefaultAccount.Name = "gridViewDefaultAccount";
			this.gridViewDefaultAccount.OptionsView.ShowGroupPanel = false;
			this.gridViewDefaultAccount.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewDefaultAccount_FocusedRowChanged);
			// 
			// colDefaultAccountName
			// 
			resources.ApplyResources(this.colDefaultAccountName, "colDefaultAccountName");
			this.colDefaultAccountName.FieldName = "Name";
			this.colDefaultAccountName.Name = "colDefaultAccountName";
			this.colDefaultAccountName.OptionsColumn.AllowEdit = false;
			this.colDefaultAccountName.OptionsColumn.ReadOnly = true;
			// 
			// colDefaultAccountValue
			// 
			resources.ApplyResources(this.colDefaultAccountValue, "colDefaultAccountValue");
			this.colDefaultAccountValue.ColumnEdit = this.repositoryItemLookUpEditAccNo;
			this.colDefaultAccountValue.FieldName = "Value";
			this.colDefaultAccountValue.Name = "colDefaultAccountValue";
			// 
			// repositoryItemLookUpEditAccNo
			// 
			resources.ApplyResources(this.repositoryItemLookUpEditAccNo, "repositoryItemLookUpEditAccNo");
			this.repositoryItemLookUpEditAccNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditAccNo.Buttons"))))});
			this.repositoryItemLookUpEditAccNo.Name = "repositoryItemLookUpEditAccNo";
			this.repositoryItemLookUpEditAccNo.EditValueChanged += new System.EventHandler(this.Modified);
			// 
			// repositoryItemLookUpEditStockAccNo
			// 
			resources.ApplyResources(this.repositoryItemLookUpEditStockAccNo, "repositoryItemLookUpEditStockAccNo");
			this.repositoryItemLookUpEditStockAccNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditStockAccNo.Buttons"))))});
			this.repositoryItemLookUpEditStockAccNo.Name = "repositoryItemLookUpEditStockAccNo";
			this.repositoryItemLookUpEditStockAccNo.EditValueChanged += new System.EventHandler(this.Modified);
			// 
			// FormOptionDefaultAccount
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.pnlDefaultAccount);
			this.Name = "FormOptionDefaultAccount";
			this.pnlDefaultAccount.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridControlDefaultAccount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewDefaultAccount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditAccNo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditStockAccNo)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		public bool IsValid
		{
			get
			{
				// Reports every state as valid; no account value is checked before saving.
				return true;
			}
		}

		public bool IsModified
		{
			get
			{
				return myModified;
			}
		}

		public void LoadData()
		{			
			// Only the first call reads from the registry.
			if(!myLoaded) 
			{
				LoadDefaultAccounts();
				myLoaded=true;
				myModified=false;
			}
		}

		public void SaveData()
		{
			if(myModified) 
			{
				SaveDefaultAccounts();
				// After the registry writes, the DefaultAccountSetting instance for this DBSetting
				// is reloaded so it reflects the new values.
				CYDETOR.TelroNex.Settings.DefaultAccountSetting.GetOrCreate(myDBSetting).Load();
			}
		}


		public Panel OptionPanel
		{
			get
			{
				return pnlDefaultAccount;
			}			
		}


		/// <summary>
		/// Builds a DataTable of string Name and Value columns, one row per default account, in a
		/// fixed order that SaveDefaultAccounts relies on. Each row is added to the table before
		/// its fields are set.
		/// </summary>
		private void LoadDefaultAccounts()
		{
			DataTable table=new DataTable();
			table.Columns.Add("Name",Type.GetType("System.String"));
			table.Columns.Add("Value",Type.GetType("System.String"));

			CYDETOR.Data.DBRegistry m_DBReg=CYDETOR.Data.DBRegistry.Create(myDBSetting);
            DataRow dr;

			dr=table.NewRow();
			table.Rows.Add(dr);
			dr["Name"]=Localizer.GetString(OptionStringId.Code_SaleAccount);
            dr["Value"] = m_DBReg.GetString(new CYDETOR.TelroNex.RegistryID.DefaultAccount.SaleAccountID());

			dr=table.NewRow();
			table.Rows.Add(dr);
			dr["Name"]=Localizer.GetString(OptionStringId.Code_CashSaleAccount);
			dr["Value"]=m_DBReg.GetString(new CYDETOR.TelroNex.RegistryID.DefaultAccount.CashSaleAccountID());

			dr=table.NewRow();
			table.Rows.Add(dr);
			dr["Name"]=Localizer.GetString(OptionStringId.Code_SaleReturnAccount);
			dr["Value"]=m_DBReg.GetString(new CYDETOR.TelroNex.RegistryID.DefaultAccount.SalesReturnAccountID());

			dr=table.NewRow();
			table.Rows.Add(dr);
			dr["Name"]=Localizer.GetString(OptionStringId.Code_SaleDiscountAccount);
			dr["Value"]=m_DBReg.GetString(new CYDETOR.TelroNex.RegistryID.DefaultAccount.DiscountAccountID());

			dr=table.NewRow();
			table.Rows.Add(dr);
			dr["Name"]=Localizer.GetString(OptionStringId.Code_PurchaseAccount);
			dr["Value"]=m_DBReg.GetString(new CYDETOR.TelroNex.RegistryID.DefaultAccount.PurchaseAccountID());

			dr=table.NewRow();
			table.Rows.Add(dr);
			dr["Name"]=Localizer.GetString(OptionStringId.Code_PurchaseReturnAccount);
			dr["Value"]=m_DBReg.GetString(new CYDETOR.TelroNex.RegistryID.DefaultAccount.PurchaseReturnAccountID());

			dr=table.NewRow();
			table.Rows.Add(dr);
			dr["Name"]=Localizer.GetString(OptionStringId.Code_PurchaseDiscountAccount);
			dr["Value"]=m_DBReg.GetString(new CYDETOR.TelroNex.RegistryID.DefaultAccount.PurchaseDiscountAccountID());
			// The AR forfeited, AP forfeited and balance stock rows exist only without the express
			// edition and when POS is disabled or GL is enabled. For example, with POS enabled and
			// GL disabled they are skipped and the table has 9 rows; otherwise it has 12.
			if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has)
			{
                if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.POS.Enable || ModuleControl.GetOrCreate(myDBSetting).ModuleController.GL.Enable)
				{
					dr=table.NewRow();
					table.Rows.Add(dr);
					dr["Name"]=Localizer.GetString(OptionStringId.Code_ARForfeitedAccount);
					dr["Value"]=m_DBReg.GetString(new CYDETOR.TelroNex.RegistryID.DefaultAccount.ARForfeitedAccountID());

					dr=table.NewRow();
					table.Rows.Add(dr);
					dr["Name"]=Localizer.GetString(OptionStringId.Code_APForfeitedAccount);
					dr["Value"]=m_DBReg.GetString(new CYDETOR.TelroNex.RegistryID.DefaultAccount.APForfeitedAccountID());

					dr=table.NewRow();
					table.Rows.Add(dr);
					dr["Name"]=Localizer.GetString(OptionStringId.Code_BalanceStockAccount);
					myBalanceStockAccountName=dr["Name"].ToString();
					dr["Value"]=m_DBReg.GetString(new CYDETOR.TelroNex.RegistryID.DefaultAccount.BalanceStockAccountID());


				}
			}

			dr=table.NewRow();
			table.Rows.Add(dr);
			dr["Name"]=Localizer.GetString(OptionStringId.Code_ARAPContraTemporaryAccount);
			dr["Value"]=m_DBReg.GetString(new CYDETOR.TelroNex.RegistryID.DefaultAccount.ContraTempAccountID());

			dr=table.NewRow();
			table.Rows.Add(dr);
			dr["Name"]=Localizer.GetString(OptionStringId.Code_RoundingAdjustmentAccount);
			dr["Value"]=m_DBReg.GetString(new CYDETOR.TelroNex.RegistryID.DefaultAccount.RoundingAdjustmentAccountID());
			
			// SaveDefaultAccounts later casts this DataSource back to a DataTable, so it must stay
			// the table built here.
			gridControlDefaultAccount.DataSource=table;

			// The normal account editor is the column's editor from the designer; the stock
			// account editor is only switched in by the focus handler.
			CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx normalAccountLookup = new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder();
			normalAccountLookup.BuildLookupEdit(repositoryItemLookUpEditAccNo, myDBSetting);

			CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx balanceStockAccountLookup = new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.BalanceStockAccountLookupEditBuilder();
			balanceStockAccountLookup.BuildLookupEdit(repositoryItemLookUpEditStockAccNo, myDBSetting);
		}
		
		private void SaveDefaultAccounts()
		{
			// Assumes LoadDefaultAccounts has already bound its table to the grid.
			DataTable table=(DataTable)gridControlDefaultAccount.DataSource;

			DataRow dr;

			CYDETOR.Data.DBRegistry m_DBReg=CYDETOR.Data.DBRegistry.Create(myDBSetting);

			dr=table.Rows[0];
			CYDETOR.Data.BaseRegistryID valueObject;
			valueObject=new CYDETOR.TelroNex.RegistryID.DefaultAccount.SaleAccountID();
            // A null registry value leaves the cell as DBNull, and DBNull.ToString yields an empty
            // string, so an empty cell is stored as an empty string.
            valueObject.NewValue = dr["Value"].ToString();
			m_DBReg.SetValue(valueObject);

			dr=table.Rows[1];
			valueObject=new CYDETOR.TelroNex.RegistryID.DefaultAccount.CashSaleAccountID();
            valueObject.NewValue = dr["Value"].ToString();
			m_DBReg.SetValue(valueObject);

			dr=table.Rows[2];
			valueObject=new CYDETOR.TelroNex.RegistryID.DefaultAccount.SalesReturnAccountID();
            valueObject.NewValue = dr["Value"].ToString();
			m_DBReg.SetValue(valueObject);

			dr=table.Rows[3];
			valueObject=new CYDETOR.TelroNex.RegistryID.DefaultAccount.DiscountAccountID();
            valueObject.NewValue = dr["Value"].ToString();
			m_DBReg.SetValue(valueObject);

			dr=table.Rows[4];
			valueObject=new CYDETOR.TelroNex.RegistryID.DefaultAccount.PurchaseAccountID();
            valueObject.NewValue = dr["Value"].ToString();
			m_DBReg.SetValue(valueObject);

			dr=table.Rows[5];
			valueObject=new CYDETOR.TelroNex.RegistryID.DefaultAccount.PurchaseReturnAccountID();			
            valueObject.NewValue = dr["Value"].ToString();
			m_DBReg.SetValue(valueObject);

			dr=table.Rows[6];
			valueObject=new CYDETOR.TelroNex.RegistryID.DefaultAccount.PurchaseDiscountAccountID();
			valueObject.NewValue=dr["Value"].ToString();
			m_DBReg.SetValue(valueObject);	
			// Index of the first row after the seven fixed rows; it advances once for each
			// optional row written.
			int drIndex=7;
			// This condition must match the one in LoadDefaultAccounts, because rows are tied to
			// registry keys only by position.
			if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has)
			{
                if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.POS.Enable || ModuleControl.GetOrCreate(myDBSetting).ModuleController.GL.Enable)
				{
					dr=table.Rows[drIndex++];
					valueObject=new CYDETOR.TelroNex.RegistryID.DefaultAccount.ARForfeitedAccountID();
					valueObject.NewValue=dr["Value"].ToString();
					m_DBReg.SetValue(valueObject);					

					dr=table.Rows[drIndex++];
					valueObject=new CYDETOR.TelroNex.RegistryID.DefaultAccount.APForfeitedAccountID();
					valueObject.NewValue=dr["Value"].ToString();
					m_DBReg.SetValue(valueObject);	

					dr=table.Rows[drIndex++];
					valueObject=new CYDETOR.TelroNex.RegistryID.DefaultAccount.BalanceStockAccountID();
					valueObject.NewValue=dr["Value"].ToString();
					m_DBReg.SetValue(valueObject);
				}
			}

			// With the three optional rows present, the contra temporary row is at index 10 and
			// the rounding row at index 11; without them, they are at 7 and 8.
			dr=table.Rows[drIndex++];
			valueObject=new CYDETOR.TelroNex.RegistryID.DefaultAccount.ContraTempAccountID();
			valueObject.NewValue=dr["Value"].ToString();
			m_DBReg.SetValue(valueObject);

			dr=table.Rows[drIndex++];
			valueObject=new CYDETOR.TelroNex.RegistryID.DefaultAccount.RoundingAdjustmentAccountID();
			valueObject.NewValue=dr["Value"].ToString();
			m_DBReg.SetValue(valueObject);

			
		}

		/// <summary>
		/// Shared EditValueChanged handler for both lookup editors; any change marks the page for
		/// saving.
		/// </summary>
		private void Modified(object sender,EventArgs e)
		{
			myModified=true;
		}

		

		
		/// <summary>
		/// ColumnEdit applies to the whole value column, so the editor is swapped each time focus
		/// moves, giving the focused row the right lookup list. For example, focusing the balance
		/// stock row installs the stock account editor, and moving to the sales row restores the
		/// normal one.
		/// </summary>
		private void gridViewDefaultAccount_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			// GetDataRow returns null for a handle with no data row, such as when no row is
			// focused, and then the editor is left as it is.
			DataRow dr=gridViewDefaultAccount.GetDataRow(e.FocusedRowHandle);
			if(dr==null)
            {
                return;
            }
			// Rows are matched by their localized label, so any row whose label equals the balance
			// stock label gets the stock account editor.
			if(dr["Name"].ToString()==myBalanceStockAccountName)
			{				
				if(this.colDefaultAccountValue.ColumnEdit==this.repositoryItemLookUpEditAccNo)
				{
					this.colDefaultAccountValue.ColumnEdit=this.repositoryItemLookUpEditStockAccNo;
				}
			}
			else 
			{
				if(this.colDefaultAccountValue.ColumnEdit==this.repositoryItemLookUpEditStockAccNo)
				{
					this.colDefaultAccountValue.ColumnEdit=this.repositoryItemLookUpEditAccNo;
				}
			}
		}
	}
}

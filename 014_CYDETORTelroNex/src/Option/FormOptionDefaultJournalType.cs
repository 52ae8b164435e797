/*
 * Provides an options page for choosing a default journal type for eight document kinds. LoadData
 * reads each current value from the database registry into an in-memory DataTable of localized
 * names and values, binds it to a grid, and fills the journal-type lookup used by the Value
 * column. Changing a lookup value raises the Modified handler, which sets a flag that SaveData
 * checks before writing all eight values back. Saving reads rows by position, so it depends on the
 * row order built during loading. OptionPanel returns the panel that holds the grid.
 */
using System;
using System.Data;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.RegistryID.DefaultJournalType;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

namespace CYDETOR.TelroNex.Option
{
	public class FormOptionDefaultJournalType : DevExpress.XtraEditors.XtraForm
	{
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditAccNo;
		private DevExpress.XtraGrid.Columns.GridColumn colDefaultAccountName;
		private DevExpress.XtraGrid.Columns.GridColumn colDefaultAccountValue;
		private DevExpress.XtraGrid.GridControl gridControlDefaultAccount;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewDefaultAccount;
		private System.Windows.Forms.Panel pnlDefaultJournalType;

		/// <summary>
		/// Connection settings used to create the registry for both reading and writing, and to
		/// fill the journal-type lookup.
		/// </summary>
		DBSetting myDBSetting;
		bool myModified = false;
		/// <summary>
		/// Makes LoadData work only once per form instance, so a later call keeps unsaved edits
		/// instead of rereading the registry.
		/// </summary>
		bool myLoaded = false;
		
		public FormOptionDefaultJournalType(DBSetting dbSetting)
		{
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			
			myDBSetting = dbSetting;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOptionDefaultJournalType));
			this.pnlDefaultJournalType = new System.Windows.Forms.Panel();
			this.gridControlDefaultAccount = new DevExpress.XtraGrid.GridControl();
			this.gridViewDefaultAccount = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colDefaultAccountName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDefaultAccountValue = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemLookUpEditAccNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.pnlDefaultJournalType.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControlDefaultAccount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewDefaultAccount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditAccNo)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlDefaultJournalType
			// 
			this.pnlDefaultJournalType.Controls.Add(this.gridControlDefaultAccount);
			resources.ApplyResources(this.pnlDefaultJournalType, "pnlDefaultJournalType");
			this.pnlDefaultJournalType.Name = "pnlDefaultJournalType";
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
				this.repositoryItemLookUpEditAccNo});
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
			// FormOptionDefaultJournalType
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.pnlDefaultJournalType);
			this.Name = "FormOptionDefaultJournalType";
			this.pnlDefaultJournalType.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridControlDefaultAccount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewDefaultAccount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditAccNo)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
		
		#region " Object Public Properties & Methods "
		
		/// <summary>
		/// Always true, so no entry is checked before saving.
		/// </summary>
		public bool IsValid
		{
			get
			{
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
		
		/// <summary>
		/// Clearing myModified after the first load means the values just read count as unchanged.
		/// </summary>
		public void LoadData()
		{
			if (!myLoaded)
			{
				LoadDefaultJournalType();
				
				myLoaded = true;
				myModified = false;
			}
		}
		
		/// <summary>
		/// A page whose lookup never changed writes nothing to the registry.
		/// </summary>
		public void SaveData()
		{
			if (myModified)
			{
				SaveDefaultJournalType();
			}
		}
		
		public Panel OptionPanel
		{
			get
			{
				return pnlDefaultJournalType;
			}
		}
		
		#endregion
		
		#region " Some Private Methods "
		
		/// <summary>
		/// The row order here fixes the indexes SaveDefaultJournalType reads: row 0 is the invoice
		/// type and row 7 the journal entry type. Adding or reordering a row here needs the same
		/// change there.
		/// </summary>
		void LoadDefaultJournalType()
		{
			DataTable dt = new DataTable();
			dt.Columns.Add("Name", Type.GetType("System.String"));
			dt.Columns.Add("Value", Type.GetType("System.String"));
			
			DBRegistry registry = DBRegistry.Create (myDBSetting);
			
			DataRow dr = dt.NewRow ();
			dt.Rows.Add(dr);
			dr["Name"] = Localizer.GetString(OptionStringId.Code_InvoiceJournalType);
			dr["Value"] = registry.GetString(new InvoiceJournalTypeID());
			
			dr = dt.NewRow ();
			dt.Rows.Add(dr);
			dr["Name"] = Localizer.GetString(OptionStringId.Code_CashSaleJournalType);
			dr["Value"] = registry.GetString(new CashSaleJournalTypeID());
			
			dr = dt.NewRow ();
			dt.Rows.Add(dr);
			dr["Name"] = Localizer.GetString(OptionStringId.Code_CreditNoteJournalType);
			dr["Value"] = registry.GetString(new CNJournalTypeID());
			
			dr = dt.NewRow ();
			dt.Rows.Add(dr);
			dr["Name"] = Localizer.GetString(OptionStringId.Code_DebitNoteJournalType);
			dr["Value"] = registry.GetString(new DNJournalTypeID());
			
			dr = dt.NewRow ();
			dt.Rows.Add(dr);
			dr["Name"] = Localizer.GetString(OptionStringId.Code_APInvoiceJournalType);
			dr["Value"] = registry.GetString(new APInvoiceJournalTypeID());
			
			dr = dt.NewRow ();
			dt.Rows.Add(dr);
			dr["Name"] = Localizer.GetString(OptionStringId.Code_APCreditNoteJournalType);
			dr["Value"] = registry.GetString(new APCNJournalTypeID());
			
			dr = dt.NewRow ();
			dt.Rows.Add(dr);
			dr["Name"] = Localizer.GetString(OptionStringId.Code_APDebitNoteJournalType);
			dr["Value"] = registry.GetString(new APDNJournalTypeID());
			
			dr = dt.NewRow ();
			dt.Rows.Add(dr);
			dr["Name"] = Localizer.GetString(OptionStringId.Code_JournalEntryJournalType);
			dr["Value"] = registry.GetString(new JournalEntryJournalTypeID());
			
			gridControlDefaultAccount.DataSource = dt;
			
			// Fills the repository lookup attached to the Value column, using the same connection
			// settings as the registry reads.
			LookupEditBuilderEx journalTypeLookupEditBuilder = new JournalTypeLookupEditBuilder();
			journalTypeLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditAccNo, myDBSetting);
		}
		
		void SaveDefaultJournalType()
		{
			// Requires LoadData to have run first, because the table is taken back from the grid's
			// DataSource.
			DataTable dt = (DataTable)gridControlDefaultAccount.DataSource;
			DataRow dr = null;
			DBRegistry registry = DBRegistry.Create (myDBSetting);
			BaseRegistryID registryID = null;
			
			dr = dt.Rows[0];
			registryID = new InvoiceJournalTypeID ();
			// ToString turns a DBNull cell into an empty string, so a cleared value is saved as
			// empty text.
			registryID.NewValue = dr["Value"].ToString();
			registry.SetValue (registryID);
			
			dr = dt.Rows[1];
			registryID = new CashSaleJournalTypeID ();
			registryID.NewValue = dr["Value"].ToString();
			registry.SetValue (registryID);
			
			dr = dt.Rows[2];
			registryID = new CNJournalTypeID ();
			registryID.NewValue = dr["Value"].ToString();
			registry.SetValue (registryID);
			
			dr = dt.Rows[3];
			registryID = new DNJournalTypeID ();
			registryID.NewValue = dr["Value"].ToString();
			registry.SetValue (registryID);
			
			dr = dt.Rows[4];
			registryID = new APInvoiceJournalTypeID ();
			registryID.NewValue = dr["Value"].ToString();
			registry.SetValue (registryID);
			
			dr = dt.Rows[5];
			registryID = new APCNJournalTypeID ();
			registryID.NewValue = dr["Value"].ToString();
			registry.SetValue (registryID);
			
			dr = dt.Rows[6];
			registryID = new APDNJournalTypeID ();
			registryID.NewValue = dr["Value"].ToString();
			registry.SetValue (registryID);
			
			dr = dt.Rows[7];
			registryID = new JournalEntryJournalTypeID ();
			registryID.NewValue = dr["Value"].ToString();
			registry.SetValue (registryID);
		}
		
		#endregion
		
		/// <summary>
		/// Wired to EditValueChanged of the Value column's lookup, so any change in a Value cell
		/// marks the page modified. No member here clears the flag again except the first LoadData.
		/// </summary>
		void Modified(object sender, EventArgs e)
		{
			myModified = true;
		}
	}
}

/*
 * Lists consolidation profiles in a read-only grid and lets the user add, edit, delete and reload
 * them. Each action on an existing profile reads the AccountBookKey of the focused grid row and
 * passes it to ConsolidateProfile or to a dialog. Afterwards the grid is re-queried with
 * GetAllConsolidateProfile, since it holds no edits of its own. New and edit both open
 * XtraFormConsolidateProfileEntry on an entity from ConsolidateProfile and refresh only when that
 * dialog returns something other than Cancel. The reload button follows the focused row's
 * UseLiveDB flag and opens XtraFormLoadDB for that profile.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Data;
using DevExpress.XtraEditors;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.GL;
using DevExpress.XtraEditors.Repository;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Document;

#endregion

namespace CYDETOR.TelroNex.ConsolidateFR
{
  public class XtraFormConsolidateProfile : DevExpress.XtraEditors.XtraForm
  {
    /// <summary>
    /// Used to create myProfile and passed on to XtraFormLoadDB.
    /// </summary>
    private DBSetting myDBSetting;
    /// <summary>
    /// Source of the grid data and of the entities edited in the entry dialog; created once in the
    /// constructor.
    /// </summary>
    private ConsolidateProfile myProfile;

    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.PanelControl panButton;
    private DevExpress.XtraEditors.SimpleButton sBtnNew;
    private DevExpress.XtraEditors.SimpleButton sBtnEdit;
    private DevExpress.XtraEditors.PanelControl panelControl1;
    private DevExpress.XtraEditors.SimpleButton sBtnDelete;
    private DevExpress.XtraEditors.SimpleButton sBtnClose;
    private DevExpress.XtraGrid.GridControl gCtlProfile;
    private DevExpress.XtraGrid.Views.Grid.GridView gvProfile;
    private DevExpress.XtraGrid.Columns.GridColumn colAccountBookKey;
    private DevExpress.XtraGrid.Columns.GridColumn colCompanyName;
    private DevExpress.XtraGrid.Columns.GridColumn colRemark;
    private DevExpress.XtraGrid.Columns.GridColumn colDisplayName;
    private DevExpress.XtraGrid.Columns.GridColumn colUseLiveDB;
    private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
    private DevExpress.XtraGrid.Columns.GridColumn colLastUpdatedData;
    private DevExpress.XtraEditors.SimpleButton sBtnReloadDB;
    private DevExpress.XtraGrid.Columns.GridColumn colActualDataStartPeriod;

    public XtraFormConsolidateProfile(DBSetting dbSetting)
    {
          myDBSetting = dbSetting;

      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
  		System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
          myProfile = ConsolidateProfile.Create(myDBSetting);
          gCtlProfile.DataSource = myProfile.GetAllConsolidateProfile();
          this.Icon = Application.Icon;
    }

    private void sBtnNew_Click(object sender, System.EventArgs e)
    {
        // When NewProfile returns null, no dialog opens and the grid is left as it is.
        ConsolidateProfileEntity entity = myProfile.NewProfile();
        if (entity != null)
        {
            using (XtraFormConsolidateProfileEntry frm = new XtraFormConsolidateProfileEntry(entity))
            {
                // Any result but Cancel triggers the refresh; the using block disposes the entry
                // dialog in both cases.
                if (frm.ShowDialog() != DialogResult.Cancel)
                {
                    RefreshGrid();
                }
            }
        }
    }

    private void RefreshGrid()
    {
        // Replaces the data source with a fresh query result instead of updating rows in place.
        gCtlProfile.DataSource = myProfile.GetAllConsolidateProfile();
    }

    private void sBtnEdit_Click(object sender, EventArgs e)
    {
        // GetDataRow returns null when no data row is focused, for example on an empty grid, and
        // the edit is then skipped.
        DataRow selectedRow = gvProfile.GetDataRow(gvProfile.FocusedRowHandle);
        if (selectedRow != null)
        {
            // The entity is fetched by key, so the entry dialog works on data from
            // ConsolidateProfile rather than on the grid row.
            ConsolidateProfileEntity entity = myProfile.EditProfile(CYDETOR.Data.Convert.ToInt64(selectedRow["AccountBookKey"]));
            if (entity != null)
            {
                using (XtraFormConsolidateProfileEntry frm = new XtraFormConsolidateProfileEntry(entity))
                {
                    if (frm.ShowDialog() != DialogResult.Cancel)
                    {
                        RefreshGrid();
                    }
                }
            }
        }
    }

    private void gvProfile_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
    {
        DataRow selectedRow = gvProfile.GetDataRow(gvProfile.FocusedRowHandle);
        if (selectedRow != null)
        {
            // UseLiveDB holds T or F, the values the grid's check editor uses. F enables the
            // reload button and T disables it.
            this.sBtnReloadDB.Enabled = !CYDETOR.Data.Convert.TextToBoolean(selectedRow["UseLiveDB"]);
        }
    }

    private void sBtnReloadDB_Click(object sender, EventArgs e)
    {
        DataRow selectedRow = gvProfile.GetDataRow(gvProfile.FocusedRowHandle);
        if (selectedRow != null)
        {
            // The grid is not re-queried after this dialog closes.
            using (XtraFormLoadDB frm = new XtraFormLoadDB(CYDETOR.Data.Convert.ToInt64(selectedRow["AccountBookKey"]), myDBSetting))
            {
                frm.ShowDialog();
            }
        }
    }

    private void sBtnDelete_Click(object sender, EventArgs e)
    {
        DataRow selectedRow = gvProfile.GetDataRow(gvProfile.FocusedRowHandle);
        if (selectedRow == null) return;
        // Nothing is deleted unless the user confirms.
        if (AppMessage.ShowConfirmMessage("Are you confirm to delete the record?"))
        {
            try
            {
                // If the delete throws an AppException, its message is shown and the re-query
                // below is skipped, so the grid keeps its current rows.
                myProfile.DeleteData(CYDETOR.Data.Convert.ToInt64(selectedRow["AccountBookKey"]));
                AppMessage.ShowInformationMessage("The record has been deleted.");
                gCtlProfile.DataSource = myProfile.GetAllConsolidateProfile();                
            }
            catch (AppException err)
            {
                AppMessage.ShowErrorMessage(err.Message);
            }
        }
    }

    private void sBtnClose_Click(object sender, System.EventArgs e)
    {
        // The designer also sets DialogResult.Cancel on this button, so when shown as a dialog the
        // form returns Cancel.
        Close();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XtraFormConsolidateProfile));
            this.panButton = new DevExpress.XtraEditors.PanelControl();
            this.sBtnReloadDB = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnNew = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.gCtlProfile = new DevExpress.XtraGrid.GridControl();
            this.gvProfile = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colAccountBookKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRemark = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUseLiveDB = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colLastUpdatedData = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colActualDataStartPeriod = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.panButton)).BeginInit();
            this.panButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlProfile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvProfile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // panButton
            // 
            this.panButton.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panButton.Controls.Add(this.sBtnReloadDB);
            this.panButton.Controls.Add(this.sBtnClose);
            this.panButton.Controls.Add(this.sBtnDelete);
            this.panButton.Controls.Add(this.sBtnNew);
            this.panButton.Controls.Add(this.sBtnEdit);
            resources.ApplyResources(this.panButton, "panButton");
            this.panButton.Name = "panButton";
            // 
            // sBtnReloadDB
            // 
            resources.ApplyResources(this.sBtnReloadDB, "sBtnReloadDB");
            this.sBtnReloadDB.Name = "sBtnReloadDB";
            this.sBtnReloadDB.Click += new System.EventHandler(this.sBtnReloadDB_Click);
            // 
            // sBtnClose
            // 
            this.sBtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sBtnClose, "sBtnClose");
            this.sBtnClose.Name = "sBtnClose";
            this.sBtnClose.Click += new System.EventHandler(this.sBtnClose_Click);
            // 
            // sBtnDelete
            // 
            this.sBtnDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sBtnDelete.Appearance.ForeColor")));
            this.sBtnDelete.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.sBtnDelete, "sBtnDelete");
            this.sBtnDelete.Name = "sBtnDelete";
            this.sBtnDelete.Click += new System.EventHandler(this.sBtnDelete_Click);
            // 
            // sBtnNew
            // 
            resources.ApplyResources(this.sBtnNew, "sBtnNew");
            this.sBtnNew.Name = "sBtnNew";
            this.sBtnNew.Click += new System.EventHandler(this.sBtnNew_Click);
            // 
            // sBtnEdit
            // 
            resources.ApplyResources(this.sBtnEdit, "sBtnEdit");
            this.sBtnEdit.Name = "sBtnEdit";
            this.sBtnEdit.Click += new System.EventHandler(this.sBtnEdit_Click);
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.gCtlProfile);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // gCtlProfile
            // 
            resources.ApplyResources(this.gCtlProfile, "gCtlProfile");
            this.gCtlProfile.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlProfile.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlProfile.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlProfile.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlProfile.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlProfile.MainView = this.gvProfile;
            this.gCtlProfile.Name = "gCtlProfile";
            this.gCtlProfile.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.gCtlProfile.UseEmbeddedNavigator = true;
            this.gCtlProfile.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvProfile});
            // 
            // gvProfile
            // 
            this.gvProfile.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAccountBookKey,
            this.colCompanyName,
            this.colRemark,
            this.colDisplayName,
            this.colUseLiveDB,
            this.colLastUpdatedData,
            this.colActualDataStartPeriod});
            this.gvProfile.GridControl = this.gCtlProfile;
            this.gvProfile.Name = "gvProfile";
            this.gvProfile.OptionsBehavior.Editable = false;
            this.gvProfile.OptionsView.ShowGroupPanel = false;
            this.gvProfile.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvProfile_FocusedRowChanged);
            // 
            // colAccountBookKey
            // 
            resources.ApplyResources(this.colAccountBookKey, "colAccountBookKey");
            this.colAccountBookKey.FieldName = "AccountBookKey";
            this.colAccountBookKey.Name = "colAccountBookKey";
            this.colAccountBookKey.OptionsColumn.AllowEdit = false;
            // 
            // colCompanyName
            // 
            resources.ApplyResources(this.colCompanyName, "colCompanyName");
            this.colCompanyName.FieldName = "CompanyName";
            this.colCompanyName.Name = "colCompanyName";
            this.colCompanyName.OptionsColumn.AllowEdit = false;
            // 
            // colRemark
            // 
            resources.ApplyResources(this.colRemark, "colRemark");
            this.colRemark.FieldName = "Remark";
            this.colRemark.Name = "colRemark";
            // 
            // colDisplayName
            // 
            resources.ApplyResources(this.colDisplayName, "colDisplayName");
            this.colDisplayName.FieldName = "DisplayName";
            this.colDisplayName.Name = "colDisplayName";
            // 
            // colUseLiveDB
            // 
            resources.ApplyResources(this.colUseLiveDB, "colUseLiveDB");
            this.colUseLiveDB.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colUseLiveDB.FieldName = "UseLiveDB";
            this.colUseLiveDB.Name = "colUseLiveDB";
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // colLastUpdatedData
            // 
            resources.ApplyResources(this.colLastUpdatedData, "colLastUpdatedData");
            this.colLastUpdatedData.FieldName = "LastUpdatedData";
            this.colLastUpdatedData.Name = "colLastUpdatedData";
            // 
            // colActualDataStartPeriod
            // 
            resources.ApplyResources(this.colActualDataStartPeriod, "colActualDataStartPeriod");
            this.colActualDataStartPeriod.FieldName = "ActualDataStartPeriod";
            this.colActualDataStartPeriod.Name = "colActualDataStartPeriod";
            // 
            // XtraFormConsolidateProfile
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "XtraFormConsolidateProfile";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.panButton)).EndInit();
            this.panButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gCtlProfile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvProfile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.ResumeLayout(false);

        }
  		#endregion
  	}
}

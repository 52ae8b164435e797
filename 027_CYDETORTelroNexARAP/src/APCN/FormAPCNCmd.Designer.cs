using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using DevExpress.XtraBars;
namespace CYDETOR.TelroNex.ARAP.APCN { 
[CYDETOR.Application.SingleInstanceThreadForm]
public class FormAPCNCmd : DevExpress.XtraEditors.XtraForm
{
        private DBSetting myDBSetting;
        private ScriptObject myScriptObject;
        private UserAuthentication myUserAuthentication;
        private System.ComponentModel.IContainer components;
        private APCNGrid APCNGrid1;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton;
        private CYDETOR.TelroNex.Controls.PrintButton printButton;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignDocumentStyleReport;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignListingStyleReport;
        private DevExpress.XtraBars.BarButtonItem barBtnReportOption;
        private DevExpress.XtraBars.BarButtonItem barBtnDelete;
        private DevExpress.XtraBars.BarButtonItem barBtnEdit;
        private DevExpress.XtraBars.BarButtonItem barBtnPrint;
        private DevExpress.XtraBars.BarButtonItem barBtnRefresh;
        private DevExpress.XtraBars.BarButtonItem barBtnView;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarSubItem barMenuReport;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraEditors.CheckEdit checkEditStartup;
        private DevExpress.XtraEditors.HyperLinkEdit lblFind;
        private DevExpress.XtraEditors.HyperLinkEdit lblNew;
        private DevExpress.XtraEditors.HyperLinkEdit lblPrint;
        private DevExpress.XtraEditors.PanelControl panelCmd;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelGrid;
        private DevExpress.XtraEditors.SimpleButton deleteButton;
        private DevExpress.XtraEditors.SimpleButton editButton;
        private DevExpress.XtraEditors.SimpleButton refreshButton;
        private DevExpress.XtraEditors.SimpleButton viewButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelShowGrid;
        private DevExpress.XtraBars.BarButtonItem barBtnNew;
        private DevExpress.XtraBars.BarButtonItem barBtnPreview;

#region Public Methods

		#region Constructor

		public FormAPCNCmd(DBSetting dbSetting)
		{
            myDBSetting = dbSetting;
			myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myScriptObject = ScriptManager.CreateObject(dbSetting, "APCNCommandForm"); //注意：myScriptObject必須先於InitializeComponent()初始化，因為要確保實例應用程式加入事件時，myScriptObject都已新增
			
			InitializeComponent();

            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            previewButton.ReportType = "AP Credit Note Document";
            previewButton.SetDBSetting(myDBSetting);

            printButton.ReportType = "AP Credit Note Document";
            printButton.SetDBSetting(myDBSetting);

            Help.HelpProvider.SetHelpTopic(panelHeader1, "A_P_Credit_Note_Entry.htm");

            Activity.Log(myDBSetting,
                    "PC",
                    0,
                    0,
                    Localizer.GetString(APCNString.OpenedAPCNListWindow, myUserAuthentication.LoginUserID),
                    "");   
		}		
		
				
		#endregion				

#endregion	
#region Private Methods
		
		private void FormAPCNCmd_Load(object sender, EventArgs e)
		{
			CYDETOR.Controls.Utils.SetHottrackControls(new Control[] { lblNew, lblFind, lblPrint, labelShowGrid });
			APCNGrid1.Init(this.myDBSetting);			
			APCNGrid1.GridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(gridView1_FocusedRowChanged);
            APCNGrid1.GridView.DoubleClick += new EventHandler(GridView_DoubleClick);
            GridViewUtils.EnableRightMouseDownAsRowSelect(APCNGrid1.GridView);
            barManager1.SetPopupContextMenu(APCNGrid1.GridControl, popupMenu1);
            
            FormUtils.FormSettings.Load("FormAPCNCmd.setting", this, false);   

			bool startup = DBRegistry.Create(myDBSetting).GetBoolean(new RegistryID.CommandFormStartupID.APCNCommandFormStartupID());
			checkEditStartup.Checked = startup;            
			if(startup)
			{
                APCNGrid1.FillGrid(false);

                panelGrid.Visible = !panelGrid.Visible;

                FormLoadDataEventArgs args = new FormLoadDataEventArgs(myDBSetting, barManager1, panelCmd, panelGrid, APCNGrid1.GridControl, this);
                myScriptObject.RunMethod("OnFormLoadData", new Type[] { args.GetType() }, new object[] { args });
			}
           
            RefreshDesignReport();
            myUserAuthentication.AccessRight.AddListener(RefreshDesignReport, this);

            FormInitializeEventArgs argsx = new FormInitializeEventArgs(myDBSetting, barManager1, panelCmd, panelGrid, APCNGrid1.GridControl, this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { argsx.GetType() }, new object[] { argsx });
		}
		
		private void FormAPCNCmd_Closed(object sender, EventArgs e)
		{
            FormUtils.FormSettings settings = new FormUtils.FormSettings(this);
            settings.Add(APCNGrid1, "SplitRatio");
            settings.Save("FormAPCNCmd.setting");

            FormClosedEventArgs args = new FormClosedEventArgs(myDBSetting, barManager1, panelCmd, panelGrid, APCNGrid1.GridControl, this);
            myScriptObject.RunMethod("OnFormClosed", new Type[] { args.GetType() }, new object[] { args });
		}

		private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			bool enabled = APCNGrid1.SelectedDocKey != -1;
			editButton.Enabled	=
			viewButton.Enabled	=
			printButton.Enabled =
            previewButton.Enabled =
			deleteButton.Enabled	= enabled;			
		}
		
		private void labelNewAPCN_Click(object sender, EventArgs e)
		{
            if (!myUserAuthentication.AccessRight.IsAccessible("AP_CN_NEW", true))
            {
                return;
            }

			try
			{
                DBSetting dbSetting = this.myDBSetting;
				APCNDataAccess dataAccess = APCNDataAccess.Create(dbSetting);
				APCNEntity apcn = dataAccess.NewAPCN();

                new ThreadForm(typeof(FormAPCNEdit).AssemblyQualifiedName,
                        new object[] { APCNFormAction.New, apcn, dbSetting }).Show();
			}
			catch(Exception err)
			{
				AppMessage.ShowErrorMessage(this, err.Message);
			}  
		}

		private void labelEditAPCN_Click(object sender, EventArgs e)
		{
			using(FormAPCNList form = new FormAPCNList(this.myDBSetting))
			{
				form.ShowDialog(this);
			}
		}

		private void labelPrintAPCN_Click(object sender, EventArgs e)
		{
			CommandCenter.PrintAPCNListing();
		}
		
		private void labelShowGrid_Click(object sender, EventArgs e)
		{
			if(APCNGrid1.DataSource == null && panelGrid.Visible == false)
			{
				APCNGrid1.FillGrid(false);

                FormLoadDataEventArgs args = new FormLoadDataEventArgs(myDBSetting, barManager1, panelCmd, panelGrid, APCNGrid1.GridControl, this);
                myScriptObject.RunMethod("OnFormLoadData", new Type[] { args.GetType() }, new object[] { args });   
			}
		    panelGrid.Visible = !panelGrid.Visible;
			if(panelGrid.Visible)
			{
				APCNGrid1.GridControl.Focus();
			}
		}

        private void checkEditStartup_CheckedChanged(object sender, EventArgs e)
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            RegistryID.CommandFormStartupID.APCNCommandFormStartupID startUpID = new RegistryID.CommandFormStartupID.APCNCommandFormStartupID();
            startUpID.NewValue = checkEditStartup.Checked;
            registry.SetValue(startUpID);
        }		 
		 
		private void FormAPCNCmd_KeyDown(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Escape)
			{
				this.Close();
			}
			else if(e.KeyCode == Keys.Insert)
			{
				labelNewAPCN_Click(this, EventArgs.Empty);
			}
			else if(e.KeyCode == Keys.F3)
			{
				labelEditAPCN_Click(this, EventArgs.Empty);
			}
			else if(e.KeyCode == Keys.F4)
			{
				labelShowGrid_Click(this, EventArgs.Empty);
			}
			else if(panelGrid.Visible)
			{
				if(e.KeyCode == Keys.F2)
				{
                    editButton.PerformClick();
				}
				else if(e.KeyCode == Keys.F12)
				{
					viewButton.PerformClick();
				}
				else if(e.KeyCode == Keys.F8)
				{
                    previewButton.PerformClick();
				}
				else if(e.KeyCode == Keys.F7)
				{
                    printButton.PerformClick();
				}
				else if(e.KeyCode == Keys.Delete)
				{
					deleteButton.PerformClick();
				}
				else if(e.KeyCode == Keys.F5)
				{
					refreshButton.PerformClick();
				}
			}
			else
			{
				if(e.KeyCode == Keys.F7)
				{
					labelPrintAPCN_Click(this, EventArgs.Empty);
				}
			}			
		}

        private void GridView_DoubleClick(object sender, EventArgs e)
        {
            if (GridViewUtils.GetGridHitInfo(APCNGrid1.GridView).InRow)
            {
                viewButton.PerformClick();
            }
        }

        private void barManager1_QueryShowPopupMenu(object sender, QueryShowPopupMenuEventArgs e)
        {
            if (e.Menu != popupMenu1)
            {
                return;
            }

            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hit = GridViewUtils.GetGridHitInfo(APCNGrid1.GridView);
            if (hit.InRow)
            {
                barBtnEdit.Visibility =
                barBtnView.Visibility =
                barBtnPreview.Visibility =
                barBtnPrint.Visibility =
                barBtnDelete.Visibility = BarItemVisibility.Always;
            }
            else if(hit.HitTest == DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.EmptyRow)
            {
                barBtnEdit.Visibility =
                barBtnView.Visibility =
                barBtnPreview.Visibility =
                barBtnPrint.Visibility =
                barBtnDelete.Visibility = BarItemVisibility.Never;
            }
            else
            {
                e.Cancel = true;
            }
        }

        private void popupMenu_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (e.Item == barBtnNew)
            {
                labelNewAPCN_Click(null, null);
            }
            else if (e.Item == barBtnEdit)
            {
                editButton.PerformClick();
            }
            else if (e.Item == barBtnView)
            {
                viewButton.PerformClick();
            }
            else if (e.Item == barBtnPreview)
            {   
                previewButton.PerformClick();
            }
            else if (e.Item == barBtnPrint)
            {
                printButton.PerformClick();
            }
            else if (e.Item == barBtnDelete)
            {
                deleteButton.PerformClick();
            }
            else if (e.Item == barBtnRefresh)
            {
                refreshButton.PerformClick();
            }
        }

        private void editButton_Click(object sender, EventArgs e)
        {
            bool accessibleToEdit = myUserAuthentication.AccessRight.IsAccessible("AP_CN_EDIT", false);
            bool accessibleToKO   = myUserAuthentication.AccessRight.IsAccessible("AP_CN_KNOCK_OFF", false);
            if (!accessibleToEdit && !accessibleToKO && !myUserAuthentication.AccessRight.IsAccessible("AP_CN_EDIT", true))
            {
                return;
            }

            long docKey = APCNGrid1.SelectedDocKey;
            if (docKey == -1)
            {
                return;
            }

            try
            {
                DBSetting dbSetting = this.myDBSetting;

                APCNDataAccess dataAccess = APCNDataAccess.Create(dbSetting);

                APCNEntity apcn = dataAccess.GetAPCN(docKey);
                dataAccess.myFiscalYear.CheckTransactionDate(apcn.DocDate, "APCN", dbSetting);

                if(apcn.SourceType.Length > 0 && 
                   !DBRegistry.Create(dbSetting).GetBoolean(new AllowEditAndDeleteARAPDocumentsFromOtherSource()))
                {
                    if(AppMessage.ShowConfirmMessage(Localizer.GetString(
                        ARAPStringId.ErrorMsg_APCNNotAllowToEditDocFromOtherSource)))
                    {
                        new ThreadForm(typeof(FormAPCNEdit).AssemblyQualifiedName,
                            new object[] { APCNFormAction.KnockOff, apcn, dbSetting }).Show();
                    }

                    return;
                }
             
                new ThreadForm(typeof(FormAPCNEdit).AssemblyQualifiedName, 
                        new object[] { APCNFormAction.Edit, apcn, dbSetting }).Show();
            }
            catch (Exception err)
            {
                AppMessage.ShowErrorMessage(this, err.Message);
            }
        }

		private void viewButton_Click(object sender, EventArgs e)
		{
            if (!myUserAuthentication.AccessRight.IsAccessible("AP_CN_VIEW", true))
            {
                return;
            }

			long docKey = APCNGrid1.SelectedDocKey;
            if (docKey == -1)
			{
				return;
			}

			try
			{
                DBSetting dbSetting = this.myDBSetting;
				APCNEntity apcn = APCNDataAccess.Create(dbSetting).GetAPCN(docKey);

				new ThreadForm(typeof(FormAPCNEdit).AssemblyQualifiedName, 
                            new object[] { APCNFormAction.View , apcn, dbSetting }).Show();
			}
            catch (Exception err)
            {
                AppMessage.ShowErrorMessage(this, err.Message);
            }
		}		

		private void deleteButton_Click(object sender, EventArgs e)
		{
            if (!myUserAuthentication.AccessRight.IsAccessible("AP_CN_DELETE", true))
            {
                return;
            }

			long docKey = APCNGrid1.SelectedDocKey;
            if (docKey == -1)
			{
				return;
			}

			if(AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DeleteSelectedCNRecord)))
			{
				try
				{
                    DBSetting dbSetting = this.myDBSetting;
					APCNDataAccess dataAccess = APCNDataAccess.Create(dbSetting);

					dataAccess.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(CommonForms.FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
                    if(dataAccess.GetAPCN(docKey).SourceType.Length > 0 && 
                       !DBRegistry.Create(dbSetting).GetBoolean(new AllowEditAndDeleteARAPDocumentsFromOtherSource()))
                    {   
                        AppMessage.ShowErrorMessage(Localizer.GetString(
                            ARAPStringId.ErrorMsg_NotAllowToDeleteDocFromOtherSource));  
                        return;
                    }
					dataAccess.DeleteAPCN(docKey, myUserAuthentication.LoginUserID);
					APCNGrid.RecordDeleted(new long[] { docKey });
				}
				catch(Exception err)
				{                    
					AppMessage.ShowErrorMessage(this, err.Message);
				}
			}
		}

		private void refreshButton_Click(object sender, EventArgs e)
		{
			APCNGrid1.FillGrid(false);

            FormLoadDataEventArgs args = new FormLoadDataEventArgs(myDBSetting, barManager1, panelCmd, panelGrid, APCNGrid1.GridControl, this);
            myScriptObject.RunMethod("OnFormLoadData", new Type[] { args.GetType() }, new object[] { args }); 
		}

		#region Static Methods

        public static void NewDocument(DBSetting dbSetting)
        {
            UserAuthentication userAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            if (!userAuthentication.AccessRight.IsAccessible("AP_CN_NEW", true))
            {
                return;
            }

			try
			{
				APCNDataAccess dataAccess = APCNDataAccess.Create(dbSetting);
				APCNEntity APCN = dataAccess.NewAPCN();

                new ThreadForm(typeof(FormAPCNEdit).AssemblyQualifiedName,
                        new object[] { APCNFormAction.New, APCN, dbSetting }).Show();
			}
			catch(Exception err)
			{
                AppMessage.ShowErrorMessage(null, err.Message);
			}
        }		 

        public static void EditDocument(DBSetting dbSetting, long docKey) 
		{
            UserAuthentication userAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            bool accessibleToEdit = userAuthentication.AccessRight.IsAccessible("AP_CN_EDIT", false);
            bool accessibleToKO = userAuthentication.AccessRight.IsAccessible("AP_CN_KNOCK_OFF", false);
            if (!accessibleToEdit && !accessibleToKO && 
                !userAuthentication.AccessRight.IsAccessible("AP_CN_EDIT", true) && 
                !userAuthentication.AccessRight.IsAccessible("AP_CN_KNOCK_OFF", true))
            {
                return;
            }

			try
			{
				APCNDataAccess dataAccess = APCNDataAccess.Create(dbSetting);

				APCNEntity APCN = dataAccess.GetAPCN(docKey);
                dataAccess.myFiscalYear.CheckTransactionDate(APCN.DocDate, "APCN", dbSetting);

				if(APCN.SourceType.Length > 0 && 
                   !DBRegistry.Create(dbSetting).GetBoolean(new AllowEditAndDeleteARAPDocumentsFromOtherSource()))
				{
					if(AppMessage.ShowConfirmMessage(Localizer.GetString(
						ARAPStringId.ErrorMsg_APCNNotAllowToEditDocFromOtherSource)))
					{
						new ThreadForm(typeof(FormAPCNEdit).AssemblyQualifiedName,
                                       new object[] { APCNFormAction.KnockOff, APCN, dbSetting }).Show();
					}

					return;
				}
                
                new ThreadForm(typeof(FormAPCNEdit).AssemblyQualifiedName,
								new object[] { APCNFormAction.Edit, APCN, dbSetting }).Show();  
			}
			catch(Exception err)
			{
                AppMessage.ShowErrorMessage(null, err.Message);
			}
		}

        public static void ViewDocument(DBSetting dbSetting, long docKey)
		{
            UserAuthentication userAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            if (!userAuthentication.AccessRight.IsAccessible("AP_CN_VIEW", true))
            {
                return;
            } 

			try
			{
				APCNDataAccess dataAccess = APCNDataAccess.Create(dbSetting);

				APCNEntity apcn = dataAccess.GetAPCN(docKey);

                new ThreadForm(typeof(FormAPCNEdit).AssemblyQualifiedName,
								new object[] { APCNFormAction.View, apcn, dbSetting }).Show();  
			}
			catch(Exception err)
			{
                AppMessage.ShowErrorMessage(null, err.Message);
			}
		} 

		public static void EditTempDocument(DBSetting dbSetting, long docKey)
		{
			try
			{
                TempDocument tempDocument = TempDocument.Create(dbSetting);
				DataSet dataSet = tempDocument.Load("PC", docKey);
				if(dataSet != null)
				{		
					CheckAndFixDocumentStructure(dataSet, dbSetting);
					APCNEntity APCN = new APCNEntity(dataSet, dbSetting);
					APCN.IsKIV = true;

					APCNFormAction action;
					if(dataSet.Tables["APCN"].Rows[0].RowState == DataRowState.Added)
					{
						action = APCNFormAction.New;
					}
					else
					{
						action = APCNFormAction.Edit;
					}

                    new ThreadForm(typeof(FormAPCNEdit).AssemblyQualifiedName,
								new object[] { action, APCN, dbSetting }).Show();  
				}
				else
				{
					AppMessage.ShowMessage(null, Localizer.GetString(ARAPStringId.ShowMsg_CannotFindRecord));
				}
			}
			catch(DataAccessException err)
			{
				AppMessage.ShowErrorMessage(null, err.Message);
			}
		}

		protected static void CheckAndFixDocumentStructure(DataSet ds, DBSetting dbSetting)
		{                           
			DBRegistry dbRegistry = DBRegistry.Create(dbSetting);
			if(ds.Tables["APCN"].Columns.Contains("DocDate2") == false)
				ds.Tables["APCN"].Columns.Add("DocDate2", typeof(DateTime));

			if(ds.Tables["APCN"].Columns.Contains("TaxCurrencyTax") == false)
				ds.Tables["APCN"].Columns.Add("TaxCurrencyTax", typeof(Decimal));       
                  
			if(ds.Tables["APCN"].Columns.Contains("LocalTaxableAmt") == false)
				ds.Tables["APCN"].Columns.Add("LocalTaxableAmt", typeof(Decimal));
			if(ds.Tables["APCN"].Columns.Contains("TaxCurrencyTaxableAmt") == false)
				ds.Tables["APCN"].Columns.Add("TaxCurrencyTaxableAmt", typeof(Decimal));
			if(ds.Tables["APCN"].Columns.Contains("Reason") == false)
				ds.Tables["APCN"].Columns.Add("Reason", typeof(string));
			if(ds.Tables["APCN"].Columns.Contains("SupplierInvoiceNo") == false)
				ds.Tables["APCN"].Columns.Add("SupplierInvoiceNo", typeof(string));
			if(ds.Tables["APCN"].Columns.Contains("InclusiveTax") == false)
			{
				ds.Tables["APCN"].Columns.Add("InclusiveTax", typeof(string));
				if(ds.Tables["APCN"].Rows.Count > 0)
				{
					ds.Tables["APCN"].Rows[0]["InclusiveTax"] = 'F';
				}
			}
			if(ds.Tables["APCN"].Columns.Contains("TaxableAmt") == false)
				ds.Tables["APCN"].Columns.Add("TaxableAmt", typeof(Decimal));       
			if(ds.Tables["APCN"].Columns.Contains("GLTrxID") == false)
				ds.Tables["APCN"].Columns.Add("GLTrxID", typeof(Int64));      
			if(ds.Tables["APCN"].Columns.Contains("TaxDate") == false)
				ds.Tables["APCN"].Columns.Add("TaxDate", typeof(DateTime)); 			
			if(ds.Tables["APCN"].Columns.Contains("RoundingMethod") == false)
			{
				ds.Tables["APCN"].Columns.Add("RoundingMethod", typeof(int));
				if(ds.Tables["APCN"].Rows.Count > 0)
				{
					ds.Tables["APCN"].Rows[0]["RoundingMethod"] = TelroNex.Data.DocumentHelper.GetLatestRoundingMethod(dbRegistry.GetInt32(new RegistryID.Misc.DefaultDocumentRoundingMethod()));
				}
			}

			if(ds.Tables["APCNDTL"].Columns.Contains("SupplyPurchase") == false)
			{
				ds.Tables["APCNDTL"].Columns.Add("SupplyPurchase", typeof(string));
				foreach(DataRow dr in ds.Tables["APCNDTL"].Rows)
				{
					dr["SupplyPurchase"] = 'P';
				}
			}             
			if(ds.Tables["APCNDTL"].Columns.Contains("TaxCurrencyTax") == false)
				ds.Tables["APCNDTL"].Columns.Add("TaxCurrencyTax", typeof(Decimal));
                        
			if(ds.Tables["APCNDTL"].Columns.Contains("LocalTaxableAmt") == false)
				ds.Tables["APCNDTL"].Columns.Add("LocalTaxableAmt", typeof(Decimal));
			if(ds.Tables["APCNDTL"].Columns.Contains("TaxCurrencyTaxableAmt") == false)
				ds.Tables["APCNDTL"].Columns.Add("TaxCurrencyTaxableAmt", typeof(Decimal));   
			if (ds.Tables["APCNDTL"].Columns.Contains("SourceDtlKey") == false)
				ds.Tables["APCNDTL"].Columns.Add("SourceDtlKey", typeof(Int64));
			if (ds.Tables["APCNDTL"].Columns.Contains("TaxRate") == false)
			{
				ds.Tables["APCNDTL"].Columns.Add("TaxRate", typeof(Decimal));
				CYDETOR.TelroNex.Tax.TaxType taxType = CYDETOR.TelroNex.Tax.TaxType.Create(dbSetting);
				foreach (DataRow row in ds.Tables["APCNDTL"].Rows)
				{
					try
					{
						row["TaxRate"] = taxType.GetTaxTypeRate(row["TaxType"].ToString());
					}
					catch (CYDETOR.TelroNex.Tax.TaxTypeNotFoundException)
					{
						row["TaxRate"] = DBNull.Value;
					}
				}
			}
			if (ds.Tables["APCNDTL"].Columns.Contains("LocalTaxAdjustment") == false)
				ds.Tables["APCNDTL"].Columns.Add("LocalTaxAdjustment", typeof(Decimal));
		}

        private void barBtnDesignDocumentStyleReport_ItemClick(object sender, ItemClickEventArgs e)
        {
            ReportTool.DesignReport("AP Credit Note Document", myDBSetting);
        }

        private void barBtnDesignListingStyleReport_ItemClick(object sender, ItemClickEventArgs e)
        {
            ReportTool.DesignReport("AP Credit Note Listing", myDBSetting);
        }

        private void barBtnReportOption_ItemClick(object sender, ItemClickEventArgs e)
        {
            APCreditNoteReportCommand reportCommand = APCreditNoteReportCommand.Create(myDBSetting);
            CommonForms.FormBasicReportOption.ShowReportOption(reportCommand.ReportOption);
            reportCommand.SaveReportOption();
        }

        private void lblNew_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            labelNewAPCN_Click(null, null);
        }

        private void lblFind_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            labelEditAPCN_Click(null, null);
        }

        private void lblPrint_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            labelPrintAPCN_Click(null, null);
        }

        private void previewButton_Preview(object sender, PrintEventArgs e)
        {
            long docKey = APCNGrid1.SelectedDocKey;
            if (docKey == -1)
            {
                return;
            }

            if (!myUserAuthentication.AccessRight.IsAccessible("AP_CN_DOC_REPORT_PREVIEW", this))
            {
                return;
            }

            try
            {
                DBSetting dbSetting = myDBSetting;

                APCreditNoteReportCommand reportCommand = APCreditNoteReportCommand.Create(dbSetting);

                object docKeyObj = dbSetting.ExecuteScalar("SELECT DocNo FROM APCN WHERE DocKey=?", docKey);
                if (docKeyObj != null)
                {
                    ReportInfo reportInfo = new ReportInfo(
                        Localizer.GetString(APCNString.APCN, docKeyObj.ToString()),
                        "AP_CN_DOC_REPORT_PRINT", "AP_CN_DOC_REPORT_EXPORT", "");
                    reportInfo.DocType = "PC";
                    reportInfo.DocKey = docKey;
                    reportInfo.EmailAndFaxInfo = APCreditNoteReportCommand.GetEmailAndFaxInfo(docKey, dbSetting);
                    reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
                    reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);

                    BeforePreviewDocumentEventArgs args = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey);
                    myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args.GetType() }, new object[] { args });
                    reportInfo.Tag = args;
                    if (args.AllowPreview)
                    {
                        ReportTool.PreviewReport("AP Credit Note Document",
                            reportCommand.GetReportDataSource(docKey), dbSetting, e.DefaultReport, false, reportCommand.ReportOption, reportInfo);
                    }
                }
            }
            catch (DataAccessException err)
            {
                AppMessage.ShowErrorMessage(this, err.Message);
            }
        }

        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            BeforePreviewDocumentEventArgs args = (BeforePreviewDocumentEventArgs)reportInfo.Tag;
            if (!args.AllowPrint)
            {
                return false;
            }
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                && TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "APCN", reportInfo.DocKey) > 0
                && !myUserAuthentication.AccessRight.IsAccessible("AP_CN_DOC_REPORT_PRINT", Localizer.GetString(BaseStringId.ErrorMsg_AccessRightNotSufficientToPrintReprintDocument)))
            {
                return false;
            }
            return true;
        }

        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            BeforePreviewDocumentEventArgs args = (BeforePreviewDocumentEventArgs)reportInfo.Tag;
            if (!args.AllowExport)
            {
                return false;
            }
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                && TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "APCN", reportInfo.DocKey) > 0
                && !myUserAuthentication.AccessRight.IsAccessible("AP_CN_DOC_REPORT_EXPORT", Localizer.GetString(BaseStringId.ErrorMsg_AccessRightNotSufficientToExportReexportDocument)))
            {
                return false;
            }
            return true;
        }

        private void printButton_Print(object sender, PrintEventArgs e)
        {
            long docKey = APCNGrid1.SelectedDocKey;
            if (docKey == -1)
            {
                return;
            }

            if (!myUserAuthentication.AccessRight.IsAccessible("AP_CN_DOC_REPORT_PRINT", this))
            {
                return;
            }

            try
            {
                DBSetting dbSetting = myDBSetting;

                APCreditNoteReportCommand reportCommand = APCreditNoteReportCommand.Create(dbSetting);

                object docKeyObj = dbSetting.ExecuteScalar("SELECT DocNo FROM APCN WHERE DocKey=?", docKey);
                if (docKeyObj != null)
                {
                    ReportInfo reportInfo = new ReportInfo(
                        Localizer.GetString(APCNString.APCN, docKeyObj.ToString()),
                        "AP_CN_DOC_REPORT_PRINT", "AP_CN_DOC_REPORT_EXPORT", "");
                    reportInfo.DocType = "PC";
                    reportInfo.DocKey = docKey;
                    ReportTool.PrintReport("AP Credit Note Document",
                        reportCommand.GetReportDataSource(docKey), dbSetting, e.DefaultReport, reportCommand.ReportOption, reportInfo);
                }
            }
            catch (DataAccessException err)
            {
                AppMessage.ShowErrorMessage(this, err.Message);
            }
        }

        public virtual void RefreshDesignReport()
        {
            bool designerAccessible = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            barBtnDesignDocumentStyleReport.Visibility = XtraBarsUtils.ToBarItemVisibility(designerAccessible);
            barBtnDesignListingStyleReport.Visibility = XtraBarsUtils.ToBarItemVisibility(designerAccessible);
        }

        // 解決grid header只有無文字的灰色問題
        private void APCNGrid1_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            CommonGridViewHelper.DrawGroupPanelString(sender, e, myDBSetting); 
        }
		#endregion	

#endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAPCNCmd));
            this.panelGrid = new DevExpress.XtraEditors.PanelControl();
            this.previewButton = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.APCNGrid1 = new APCNGrid();
            this.refreshButton = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditStartup = new DevExpress.XtraEditors.CheckEdit();
            this.viewButton = new DevExpress.XtraEditors.SimpleButton();
            this.printButton = new CYDETOR.TelroNex.Controls.PrintButton();
            this.deleteButton = new DevExpress.XtraEditors.SimpleButton();
            this.editButton = new DevExpress.XtraEditors.SimpleButton();
            this.panelCmd = new DevExpress.XtraEditors.PanelControl();
            this.lblPrint = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblFind = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblNew = new DevExpress.XtraEditors.HyperLinkEdit();
            this.labelShowGrid = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barMenuReport = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignDocumentStyleReport = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnDesignListingStyleReport = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnReportOption = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barBtnEdit = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnView = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnPrint = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnDelete = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnNew = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnPreview = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).BeginInit();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditStartup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCmd)).BeginInit();
            this.panelCmd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblPrint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFind.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelGrid
            // 
            resources.ApplyResources(this.panelGrid, "panelGrid");
            this.panelGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelGrid.Controls.Add(this.previewButton);
            this.panelGrid.Controls.Add(this.APCNGrid1);
            this.panelGrid.Controls.Add(this.refreshButton);
            this.panelGrid.Controls.Add(this.checkEditStartup);
            this.panelGrid.Controls.Add(this.viewButton);
            this.panelGrid.Controls.Add(this.printButton);
            this.panelGrid.Controls.Add(this.deleteButton);
            this.panelGrid.Controls.Add(this.editButton);
            this.panelGrid.Name = "panelGrid";
            // 
            // previewButton
            // 
            resources.ApplyResources(this.previewButton, "previewButton");
            this.previewButton.Name = "previewButton";
            this.previewButton.ReportType = "AP Credit Note Document";
            this.previewButton.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.previewButton_Preview);
            // 
            // APCNGrid1
            // 
            resources.ApplyResources(this.APCNGrid1, "APCNGrid1");
            this.APCNGrid1.AutoReload = true;
            this.APCNGrid1.Criteria = null;
            this.APCNGrid1.DataSource = null;
            this.APCNGrid1.MultiSelect = false;
            this.APCNGrid1.Name = "APCNGrid1";
            this.APCNGrid1.ShowDetailField = false;
            this.APCNGrid1.SplitRatio = 0.2173913F;
            this.APCNGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.APCNGrid1_DrawGroupPanelEvent);
            // 
            // refreshButton
            // 
            resources.ApplyResources(this.refreshButton, "refreshButton");
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
            // 
            // checkEditStartup
            // 
            resources.ApplyResources(this.checkEditStartup, "checkEditStartup");
            this.checkEditStartup.Name = "checkEditStartup";
            this.checkEditStartup.Properties.AccessibleDescription = resources.GetString("checkEditStartup.Properties.AccessibleDescription");
            this.checkEditStartup.Properties.AccessibleName = resources.GetString("checkEditStartup.Properties.AccessibleName");
            this.checkEditStartup.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditStartup.Properties.AutoHeight")));
            this.checkEditStartup.Properties.Caption = resources.GetString("checkEditStartup.Properties.Caption");
            this.checkEditStartup.Properties.DisplayValueChecked = resources.GetString("checkEditStartup.Properties.DisplayValueChecked");
            this.checkEditStartup.Properties.DisplayValueGrayed = resources.GetString("checkEditStartup.Properties.DisplayValueGrayed");
            this.checkEditStartup.Properties.DisplayValueUnchecked = resources.GetString("checkEditStartup.Properties.DisplayValueUnchecked");
            this.checkEditStartup.CheckedChanged += new System.EventHandler(this.checkEditStartup_CheckedChanged);
            // 
            // viewButton
            // 
            resources.ApplyResources(this.viewButton, "viewButton");
            this.viewButton.Name = "viewButton";
            this.viewButton.Click += new System.EventHandler(this.viewButton_Click);
            // 
            // printButton
            // 
            resources.ApplyResources(this.printButton, "printButton");
            this.printButton.Name = "printButton";
            this.printButton.ReportType = "AP Credit Note Document";
            this.printButton.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.printButton_Print);
            // 
            // deleteButton
            // 
            resources.ApplyResources(this.deleteButton, "deleteButton");
            this.deleteButton.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("deleteButton.Appearance.ForeColor")));
            this.deleteButton.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("deleteButton.Appearance.GradientMode")));
            this.deleteButton.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("deleteButton.Appearance.Image")));
            this.deleteButton.Appearance.Options.UseForeColor = true;
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // editButton
            // 
            resources.ApplyResources(this.editButton, "editButton");
            this.editButton.Name = "editButton";
            this.editButton.Click += new System.EventHandler(this.editButton_Click);
            // 
            // panelCmd
            // 
            resources.ApplyResources(this.panelCmd, "panelCmd");
            this.panelCmd.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCmd.Controls.Add(this.lblPrint);
            this.panelCmd.Controls.Add(this.lblFind);
            this.panelCmd.Controls.Add(this.lblNew);
            this.panelCmd.Controls.Add(this.labelShowGrid);
            this.panelCmd.Controls.Add(this.label1);
            this.panelCmd.Name = "panelCmd";
            // 
            // lblPrint
            // 
            resources.ApplyResources(this.lblPrint, "lblPrint");
            this.lblPrint.Name = "lblPrint";
            this.lblPrint.Properties.AccessibleDescription = resources.GetString("lblPrint.Properties.AccessibleDescription");
            this.lblPrint.Properties.AccessibleName = resources.GetString("lblPrint.Properties.AccessibleName");
            this.lblPrint.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblPrint.Properties.Appearance.BackColor")));
            this.lblPrint.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lblPrint.Properties.Appearance.GradientMode")));
            this.lblPrint.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lblPrint.Properties.Appearance.Image")));
            this.lblPrint.Properties.Appearance.Options.UseBackColor = true;
            this.lblPrint.Properties.AutoHeight = ((bool)(resources.GetObject("lblPrint.Properties.AutoHeight")));
            this.lblPrint.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblPrint.Properties.Caption = resources.GetString("lblPrint.Properties.Caption");
            this.lblPrint.Properties.LinkColor = System.Drawing.Color.Black;
            this.lblPrint.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("lblPrint.Properties.Mask.AutoComplete")));
            this.lblPrint.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("lblPrint.Properties.Mask.BeepOnError")));
            this.lblPrint.Properties.Mask.EditMask = resources.GetString("lblPrint.Properties.Mask.EditMask");
            this.lblPrint.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("lblPrint.Properties.Mask.IgnoreMaskBlank")));
            this.lblPrint.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("lblPrint.Properties.Mask.MaskType")));
            this.lblPrint.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("lblPrint.Properties.Mask.PlaceHolder")));
            this.lblPrint.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("lblPrint.Properties.Mask.SaveLiteral")));
            this.lblPrint.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("lblPrint.Properties.Mask.ShowPlaceHolders")));
            this.lblPrint.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("lblPrint.Properties.Mask.UseMaskAsDisplayFormat")));
            this.lblPrint.Properties.NullValuePrompt = resources.GetString("lblPrint.Properties.NullValuePrompt");
            this.lblPrint.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("lblPrint.Properties.NullValuePromptShowForEmptyValue")));
            this.lblPrint.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.lblPrint_OpenLink);
            // 
            // lblFind
            // 
            resources.ApplyResources(this.lblFind, "lblFind");
            this.lblFind.Name = "lblFind";
            this.lblFind.Properties.AccessibleDescription = resources.GetString("lblFind.Properties.AccessibleDescription");
            this.lblFind.Properties.AccessibleName = resources.GetString("lblFind.Properties.AccessibleName");
            this.lblFind.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblFind.Properties.Appearance.BackColor")));
            this.lblFind.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lblFind.Properties.Appearance.GradientMode")));
            this.lblFind.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lblFind.Properties.Appearance.Image")));
            this.lblFind.Properties.Appearance.Options.UseBackColor = true;
            this.lblFind.Properties.AutoHeight = ((bool)(resources.GetObject("lblFind.Properties.AutoHeight")));
            this.lblFind.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblFind.Properties.Caption = resources.GetString("lblFind.Properties.Caption");
            this.lblFind.Properties.LinkColor = System.Drawing.Color.Black;
            this.lblFind.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("lblFind.Properties.Mask.AutoComplete")));
            this.lblFind.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("lblFind.Properties.Mask.BeepOnError")));
            this.lblFind.Properties.Mask.EditMask = resources.GetString("lblFind.Properties.Mask.EditMask");
            this.lblFind.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("lblFind.Properties.Mask.IgnoreMaskBlank")));
            this.lblFind.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("lblFind.Properties.Mask.MaskType")));
            this.lblFind.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("lblFind.Properties.Mask.PlaceHolder")));
            this.lblFind.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("lblFind.Properties.Mask.SaveLiteral")));
            this.lblFind.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("lblFind.Properties.Mask.ShowPlaceHolders")));
            this.lblFind.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("lblFind.Properties.Mask.UseMaskAsDisplayFormat")));
            this.lblFind.Properties.NullValuePrompt = resources.GetString("lblFind.Properties.NullValuePrompt");
            this.lblFind.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("lblFind.Properties.NullValuePromptShowForEmptyValue")));
            this.lblFind.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.lblFind_OpenLink);
            // 
            // lblNew
            // 
            resources.ApplyResources(this.lblNew, "lblNew");
            this.lblNew.EnterMoveNextControl = true;
            this.lblNew.Name = "lblNew";
            this.lblNew.Properties.AccessibleDescription = resources.GetString("lblNew.Properties.AccessibleDescription");
            this.lblNew.Properties.AccessibleName = resources.GetString("lblNew.Properties.AccessibleName");
            this.lblNew.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblNew.Properties.Appearance.BackColor")));
            this.lblNew.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lblNew.Properties.Appearance.GradientMode")));
            this.lblNew.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lblNew.Properties.Appearance.Image")));
            this.lblNew.Properties.Appearance.Options.UseBackColor = true;
            this.lblNew.Properties.AutoHeight = ((bool)(resources.GetObject("lblNew.Properties.AutoHeight")));
            this.lblNew.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblNew.Properties.Caption = resources.GetString("lblNew.Properties.Caption");
            this.lblNew.Properties.LinkColor = System.Drawing.Color.DarkGoldenrod;
            this.lblNew.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("lblNew.Properties.Mask.AutoComplete")));
            this.lblNew.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("lblNew.Properties.Mask.BeepOnError")));
            this.lblNew.Properties.Mask.EditMask = resources.GetString("lblNew.Properties.Mask.EditMask");
            this.lblNew.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("lblNew.Properties.Mask.IgnoreMaskBlank")));
            this.lblNew.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("lblNew.Properties.Mask.MaskType")));
            this.lblNew.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("lblNew.Properties.Mask.PlaceHolder")));
            this.lblNew.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("lblNew.Properties.Mask.SaveLiteral")));
            this.lblNew.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("lblNew.Properties.Mask.ShowPlaceHolders")));
            this.lblNew.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("lblNew.Properties.Mask.UseMaskAsDisplayFormat")));
            this.lblNew.Properties.NullValuePrompt = resources.GetString("lblNew.Properties.NullValuePrompt");
            this.lblNew.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("lblNew.Properties.NullValuePromptShowForEmptyValue")));
            this.lblNew.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.lblNew_OpenLink);
            // 
            // labelShowGrid
            // 
            resources.ApplyResources(this.labelShowGrid, "labelShowGrid");
            this.labelShowGrid.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelShowGrid.ForeColor = System.Drawing.Color.Black;
            this.labelShowGrid.Name = "labelShowGrid";
            this.labelShowGrid.Click += new System.EventHandler(this.labelShowGrid_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.FromArgb(56, 115, 250);
            this.label1.Name = "label1";
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("barManager1.Categories")))});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barBtnEdit,
            this.barBtnView,
            this.barBtnPrint,
            this.barBtnDelete,
            this.barBtnRefresh,
            this.barMenuReport,
            this.barBtnDesignListingStyleReport,
            this.barBtnReportOption,
            this.barBtnDesignDocumentStyleReport,
            this.barBtnNew,
            this.barBtnPreview});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 6;
            this.barManager1.QueryShowPopupMenu += new DevExpress.XtraBars.QueryShowPopupMenuEventHandler(this.barManager1_QueryShowPopupMenu);
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barMenuReport, true)});
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barMenuReport
            // 
            resources.ApplyResources(this.barMenuReport, "barMenuReport");
            this.barMenuReport.Id = 0;
            this.barMenuReport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignDocumentStyleReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignListingStyleReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnReportOption, true)});
            this.barMenuReport.MergeOrder = 1;
            this.barMenuReport.Name = "barMenuReport";
            // 
            // barBtnDesignDocumentStyleReport
            // 
            resources.ApplyResources(this.barBtnDesignDocumentStyleReport, "barBtnDesignDocumentStyleReport");
            this.barBtnDesignDocumentStyleReport.Id = 3;
            this.barBtnDesignDocumentStyleReport.Name = "barBtnDesignDocumentStyleReport";
            this.barBtnDesignDocumentStyleReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDesignDocumentStyleReport_ItemClick);
            // 
            // barBtnDesignListingStyleReport
            // 
            resources.ApplyResources(this.barBtnDesignListingStyleReport, "barBtnDesignListingStyleReport");
            this.barBtnDesignListingStyleReport.Id = 1;
            this.barBtnDesignListingStyleReport.Name = "barBtnDesignListingStyleReport";
            this.barBtnDesignListingStyleReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDesignListingStyleReport_ItemClick);
            // 
            // barBtnReportOption
            // 
            resources.ApplyResources(this.barBtnReportOption, "barBtnReportOption");
            this.barBtnReportOption.Id = 2;
            this.barBtnReportOption.Name = "barBtnReportOption";
            this.barBtnReportOption.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnReportOption_ItemClick);
            // 
            // barDockControlTop
            // 
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlTop.Appearance.GradientMode")));
            this.barDockControlTop.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlTop.Appearance.Image")));
            this.barDockControlTop.CausesValidation = false;
            // 
            // barDockControlBottom
            // 
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlBottom.Appearance.GradientMode")));
            this.barDockControlBottom.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlBottom.Appearance.Image")));
            this.barDockControlBottom.CausesValidation = false;
            // 
            // barDockControlLeft
            // 
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlLeft.Appearance.GradientMode")));
            this.barDockControlLeft.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlLeft.Appearance.Image")));
            this.barDockControlLeft.CausesValidation = false;
            // 
            // barDockControlRight
            // 
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlRight.Appearance.GradientMode")));
            this.barDockControlRight.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlRight.Appearance.Image")));
            this.barDockControlRight.CausesValidation = false;
            // 
            // barBtnEdit
            // 
            resources.ApplyResources(this.barBtnEdit, "barBtnEdit");
            this.barBtnEdit.CategoryGuid = new System.Guid("d948001b-ef58-4dcf-aa40-ba5b0d5fddce");
            this.barBtnEdit.Id = 0;
            this.barBtnEdit.Name = "barBtnEdit";
            this.barBtnEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);
            // 
            // barBtnView
            // 
            resources.ApplyResources(this.barBtnView, "barBtnView");
            this.barBtnView.CategoryGuid = new System.Guid("d948001b-ef58-4dcf-aa40-ba5b0d5fddce");
            this.barBtnView.Id = 1;
            this.barBtnView.Name = "barBtnView";
            this.barBtnView.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);
            // 
            // barBtnPrint
            // 
            resources.ApplyResources(this.barBtnPrint, "barBtnPrint");
            this.barBtnPrint.CategoryGuid = new System.Guid("d948001b-ef58-4dcf-aa40-ba5b0d5fddce");
            this.barBtnPrint.Id = 2;
            this.barBtnPrint.Name = "barBtnPrint";
            this.barBtnPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);
            // 
            // barBtnDelete
            // 
            resources.ApplyResources(this.barBtnDelete, "barBtnDelete");
            this.barBtnDelete.CategoryGuid = new System.Guid("d948001b-ef58-4dcf-aa40-ba5b0d5fddce");
            this.barBtnDelete.Id = 3;
            this.barBtnDelete.Name = "barBtnDelete";
            this.barBtnDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);
            // 
            // barBtnRefresh
            // 
            resources.ApplyResources(this.barBtnRefresh, "barBtnRefresh");
            this.barBtnRefresh.CategoryGuid = new System.Guid("d948001b-ef58-4dcf-aa40-ba5b0d5fddce");
            this.barBtnRefresh.Id = 4;
            this.barBtnRefresh.Name = "barBtnRefresh";
            this.barBtnRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);
            // 
            // barBtnNew
            // 
            resources.ApplyResources(this.barBtnNew, "barBtnNew");
            this.barBtnNew.Id = 4;
            this.barBtnNew.Name = "barBtnNew";
            this.barBtnNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);
            // 
            // barBtnPreview
            // 
            resources.ApplyResources(this.barBtnPreview, "barBtnPreview");
            this.barBtnPreview.Id = 5;
            this.barBtnPreview.Name = "barBtnPreview";
            this.barBtnPreview.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnNew),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnEdit, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnView),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnPreview),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnPrint),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnRefresh, true)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.panelGrid);
            this.panelControl1.Controls.Add(this.panelCmd);
            this.panelControl1.Name = "panelControl1";
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
            this.panelHeader1.HelpTopicId = "A_P_Credit_Note_Entry.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormAPCNCmd
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormAPCNCmd";
            this.Closed += new System.EventHandler(this.FormAPCNCmd_Closed);
            this.Load += new System.EventHandler(this.FormAPCNCmd_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormAPCNCmd_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).EndInit();
            this.panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditStartup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCmd)).EndInit();
            this.panelCmd.ResumeLayout(false);
            this.panelCmd.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblPrint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFind.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public class FormEventArgs
        {
            private DevExpress.XtraBars.BarManager myBarManager;
            private DevExpress.XtraEditors.PanelControl myPanelAction;
            private DevExpress.XtraEditors.PanelControl myPanelGrid;
            private DevExpress.XtraGrid.GridControl myGridControl;
            private FormAPCNCmd myForm;
            private DBSetting myDBSetting;

            public FormEventArgs(DBSetting dbSetting, DevExpress.XtraBars.BarManager barManager, DevExpress.XtraEditors.PanelControl pnlAction, DevExpress.XtraEditors.PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, FormAPCNCmd form)
            {
                myDBSetting = dbSetting;
                myBarManager = barManager;
                myPanelAction = pnlAction;
                myPanelGrid = pnlGrid;
                myGridControl = gridControl;
                myForm = form;
            }

            public DBSetting DBSetting
            {
                get { return myDBSetting; }
            }

            public DevExpress.XtraBars.BarManager BarManager
            {
                get { return myBarManager; }
            }

            public DevExpress.XtraEditors.PanelControl PanelAction
            {
                get { return myPanelAction; }
            }

            public DevExpress.XtraEditors.PanelControl PanelGrid
            {
                get { return myPanelGrid; }
            }

            public DevExpress.XtraGrid.GridControl GridControl
            {
                get { return myGridControl; }
            }

            public FormAPCNCmd Form
            {
                get { return myForm; }
            }
        }

        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(DBSetting dbSetting, DevExpress.XtraBars.BarManager barManager, DevExpress.XtraEditors.PanelControl pnlAction, DevExpress.XtraEditors.PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, FormAPCNCmd form)
                : base(dbSetting, barManager, pnlAction, pnlGrid, gridControl, form)
            {
            }
        }

        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(DBSetting dbSetting, DevExpress.XtraBars.BarManager barManager, DevExpress.XtraEditors.PanelControl pnlAction, DevExpress.XtraEditors.PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, FormAPCNCmd form)
                : base(dbSetting, barManager, pnlAction, pnlGrid, gridControl, form)
            {
            }
        }

        public class FormLoadDataEventArgs : FormEventArgs
        {
            public FormLoadDataEventArgs(DBSetting dbSetting, DevExpress.XtraBars.BarManager barManager, DevExpress.XtraEditors.PanelControl pnlAction, DevExpress.XtraEditors.PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, FormAPCNCmd form)
                : base(dbSetting, barManager, pnlAction, pnlGrid, gridControl, form)
            {
            }
        }
}
}

/*
 * Edits one bank slip document. The document number, date and bank account are bound to the
 * entity's master table, and the grid shows its detail table of bank transactions. The user picks
 * an account and a date range and runs a search, then ticks results in a separate dialog; ticked
 * rows are merged into the detail table and unticked ones are deleted from it. Saving, and the
 * prompt shown on closing, first flush pending edits, then save the entity only if HasChange is
 * set. A report object exists once the slip has been saved, and it drives the preview, print,
 * design and option commands.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Data;

using CYDETOR.XtraUtils;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;

using Convert = CYDETOR.Data.Convert;
using Binding = System.Windows.Forms.Binding;
using Label = DevExpress.XtraEditors.LabelControl;
using BarItem = DevExpress.XtraBars.BarItem;
using Form = System.Windows.Forms.Form;
using CheckBox = System.Windows.Forms.CheckBox;
using Timer = System.Windows.Forms.Timer;
using ListViewItem = System.Windows.Forms.ListViewItem;
using CheckState = System.Windows.Forms.CheckState;

namespace CYDETOR.TelroNex.GL.BankRecon {
	public class FormBankSlipEntry : DevExpress.XtraEditors.XtraForm {
		#region Private Fields

		/// <summary>
		/// Taken from the entity's command; used by the account lookup, the grid layout, control
		/// formatting and the reports.
		/// </summary>
		private DBSetting myDBSetting; 

		/// <summary>
		/// Fills the account lookup's list; it is refreshed on every activation of the form.
		/// </summary>
		private XtraUtils.LookupEditBuilder.BankAccountLookupEditBuilder myAccountLuedtBuider;
		/// <summary>
		/// False until Load has run, so luedtAccNo_EditValueChanged does not clear the detail rows
		/// while the constructor is still setting up the form.
		/// </summary>
		private bool myIsAfterLoad;

		#endregion

		/// <summary>
		/// The slip being edited; its master table feeds the bound editors and its detail table
		/// feeds the grid.
		/// </summary>
		private BankSlipEntity myEntity;

		/// <summary>
		/// Stays null for a new slip until its first successful save; barBtnReport_ItemClick checks
		/// for null, and the preview, print and design buttons are enabled only once it is set.
		/// </summary>
		private CYDETOR.TelroNex.GL.BankRecon.BankSlipReport.BankSlipReport myReport;
		/// <summary>
		/// Set by each search, and for an existing slip by InitFormControls; passed to every report
		/// that is built.
		/// </summary>
		private BankSlipCriteria myCriteria;

		/// <summary>
		/// Steps run in a fixed order: the lookup list is built before DataBinding so the bound
		/// account number can resolve, and DataBinding runs before the To date is copied from
		/// DocDate. InitFormControls comes after both because it reads the date and checkbox
		/// controls.
		/// </summary>
		public FormBankSlipEntry(BankSlipEntity entity)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

			myEntity = entity;
			myDBSetting = entity.BankSlipCommand.DBSetting;

			myAccountLuedtBuider = new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.BankAccountLookupEditBuilder();
			myAccountLuedtBuider.BuildLookupEdit(luedtAccNo.Properties, myDBSetting);
	
			// If the entity has no saved search start, the From date falls back to 1 January of
			// the current year.
			if(entity.SearchFromDate != null)
			{
				datedtFrom.DateTime = CYDETOR.Data.Convert.ToDateTime(entity.SearchFromDate);
			}
			else
			{
				datedtFrom.DateTime = new DateTime(DateTime.Today.Year, 1, 1);
			}
			
			chkedtIsIncludeOthers.Checked = entity.SearchIsIncludeOtherBankSlip;

			DataBinding();

			// DocDate only holds the slip's date after DataBinding, so the To date defaults to the
			// document date.
			datedtTo.DateTime = datedtDocDate.DateTime;

			InitFormControls();
			
			// The slip counts as reconciled if any detail row has a BankStatementDate. In that
			// case the search, tick, save and bank panels are disabled and a warning is shown.
			bool isReconciled = false;
			foreach (DataRow row in entity.DataTableDetail.Rows)
			{
				if(row["BankStatementDate"] != System.DBNull.Value)
				{
					isReconciled = true;
					break;
				}
			}
			// Search stays off until an account is chosen; luedtAccNo_EditValueChanged turns it
			// on.
			sBtnSearch.Enabled = false;

			if(isReconciled)
			{
				gCtlSearchCriteria.Enabled = false;
				panTick.Enabled = false;
				sBtnSave.Enabled = false;
				panBank.Enabled = false;
				lblViewMsg.Text = Localizer.GetString(BankReconStringId.WarningMessage_NotAllowEditCauseReconciled);
			}
			

		}

		#region Data Binding	

		/// <summary>
		/// Each Clear comes before its Add because binding the same property twice raises an
		/// exception if this runs again.
		/// </summary>
		private void DataBinding()
		{
			System.Data.DataTable table = myEntity.DataTableMaster;
            this.txtedtDocNo.DataBindings.Clear();
			this.txtedtDocNo.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", table, "DocNo"));
			this.datedtDocDate.DataBindings.Clear();
			this.datedtDocDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", table, "DocDate"));
			this.luedtAccNo.DataBindings.Clear();
			this.luedtAccNo.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", table, "BankAccNo"));


			// The grid uses the detail table itself, so rows that a search merges in or that a
			// delete removes show up at once.
			this.gCtlBankTrans.DataSource = myEntity.DataTableDetail;
		}

		#endregion


		#region Event Handler

		/// <summary>
		/// ItemIndex is negative when the value has no row in the lookup list; the description is
		/// then left as it was.
		/// </summary>
		private void luedtAccNo_EditValueChanged(object sender, System.EventArgs e)
		{
			if(luedtAccNo.ItemIndex < 0) return;

			// The description is stored on the entity because the search criteria and the report
			// read BankAccDescription.
			lblDescription.Text = luedtAccNo.GetColumnValue("Description").ToString();
			myEntity.BankAccDescription = lblDescription.Text;

			// After Load, a change of account empties the detail rows, since they were chosen for
			// the previous account.
			if(myEntity.DataTableDetail != null & myIsAfterLoad)
			{
				myEntity.DataTableDetail.Clear();
			}

			if(!sBtnSearch.Enabled) sBtnSearch.Enabled = true;
		}
			
		#endregion

		#region Standard Controls Event Handler

		/// <summary>
		/// Grid layout customisation is keyed by the form's Name. The To date is reset to the
		/// document date before the flag that lets account changes clear rows is set.
		/// </summary>
		private void FormBankSlipEntry_Load(object sender, System.EventArgs e)
		{
			new CustomizeGridLayout(myDBSetting, this.Name, gvBankTrans);

			datedtTo.DateTime = datedtDocDate.DateTime ;

			myIsAfterLoad = true;
		}

		#endregion

		/// <summary>
		/// Rebuilds the lookup list each time the form gains focus, so accounts changed in other
		/// windows appear.
		/// </summary>
		private void FormBankSlipEntry_Activated(object sender, System.EventArgs e)
		{
			myAccountLuedtBuider.Refresh(luedtAccNo.Properties);
		}

		/// <summary>
		/// The fields are registered before InitControls so that PaymentAmt is formatted as
		/// currency and DocDate as a date. A new slip only shows its next possible number in the
		/// title. An existing slip gets criteria and a report built here, so preview and print work
		/// before any save.
		/// </summary>
		private void InitFormControls() 
		{
			FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);

			formControlUtil.AddField("PaymentAmt", "Currency");
			formControlUtil.AddField("DocDate", "Date");

			formControlUtil.InitControls(this);

			if(myEntity.Action == BankSlipCommand.Action.New)
			{
				this.Text = this.Text + Localizer.GetString(BankReconStringId.Code_NextPossibleNo, myEntity.NextPossibleDocNo.ToString());
			}
			else
			{
				this.Text = this.Text + " - " + myEntity.DocNo.ToString();
				
				previewButton1.Enabled = true;
				printButton1.Enabled = true;
				barBtnDesign.Enabled = true;

				myCriteria = new BankSlipCriteria(myEntity.BankAccNo.ToString(), datedtFrom.DateTime, datedtTo.DateTime, chkedtIsIncludeOthers.Checked,
					this.txtedtChequeNo.Text, 	myEntity.BankAccDescription.ToString());
				
				myReport = new CYDETOR.TelroNex.GL.BankRecon.BankSlipReport.BankSlipReport(myDBSetting, 
					myEntity.BankSlipDataSet, myCriteria);

			}
		}

		/// <summary>
		/// A To date later than the document date only brings a warning and the focus back; the
		/// value itself is kept.
		/// </summary>
		private void datedtTo_Validated(object sender, System.EventArgs e)
		{
			if(DateTime.Compare(datedtTo.DateTime, datedtDocDate.DateTime) > 0)
			{
				AppMessage.ShowWarningMessage(Localizer.GetString(BankReconStringId.WarningMessage_InvalidDate));
				this.datedtTo.Focus();
			}
		}

		/// <summary>
		/// Merges the dialog's choices into the detail table by BankTransKey. Rows.Find needs that
		/// table's primary key. A ticked row not yet present is added, copying only the columns
		/// both tables share. An unticked row that is present is deleted. A row ticked and already
		/// present, or unticked and absent, is left alone. Nothing changes if the dialog is not
		/// closed with OK.
		/// </summary>
		private void sBtnSearch_Click(object sender, System.EventArgs e)
		{
			myCriteria = new BankSlipCriteria(myEntity.BankAccNo.ToString(), datedtFrom.DateTime, datedtTo.DateTime, chkedtIsIncludeOthers.Checked,
				this.txtedtChequeNo.Text, myEntity.BankAccDescription.ToString());
			
			DataTable retTable = myEntity.BankSlipCommand.SearchBankTransaction(Convert.ToInt64(myEntity.DocKey),
				myEntity.BankSlipDataSet, myCriteria);

			DataTable savedTable = myEntity.DataTableDetail;

			using (FormBankSlipSearchResult form = new FormBankSlipSearchResult(myEntity, retTable))
			{
				if (form.ShowDialog() == DialogResult.OK)
				{
					DataTable dt = form.DataTableSelected;
					foreach(DataRow row in dt.Rows)
					{
						DataRow savedRow = savedTable.Rows.Find(row["BankTransKey"]);

						if(Convert.TextToBoolean(row["Tick"]))
						{
							if(savedRow == null)
							{
								DataRow addedRow = savedTable.NewRow();
								foreach (DataColumn col in dt.Columns)
								{
									if(savedTable.Columns.Contains(col.ColumnName))
									{
										addedRow[col.ColumnName] = row[col.ColumnName];
									}
								}
								savedTable.Rows.Add(addedRow);
							}
						}
						else
						{
							if(savedRow != null)
							{
								savedRow.Delete();
							}
						}
					}
				}
			}


		}

		/// <summary>
		/// EndCurrentEdit runs first so that edits still inside the editors count toward HasChange.
		/// With no changes, nothing is saved and no message appears. Exception types other than the
		/// three caught here propagate, while the finally block still restores the cursor.
		/// </summary>
		private void sBtnSave_Click(object sender, System.EventArgs e)
		{
			
			Cursor cursor = Cursor.Current;
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				EndCurrentEdit();


				if (myEntity.HasChange)
				{

					myEntity.Save();

					AppMessage.ShowInformationMessage(Localizer.GetString(BankReconStringId.Message_SaveBankSlip));

					// After a save the report exists, so the report commands are enabled and the
					// report is rebuilt from the saved data set and the current myCriteria.
					previewButton1.Enabled = true;
					printButton1.Enabled = true;
					barBtnDesign.Enabled = true;

					myReport = new CYDETOR.TelroNex.GL.BankRecon.BankSlipReport.BankSlipReport(myDBSetting, 
						myEntity.BankSlipDataSet, myCriteria);

				}
			}
			catch (DBConcurrencyException)
			{
				AppMessage.ShowErrorMessage(Localizer.GetString(BankReconStringId.ErrorMessage_ModifiedByOther));
			}
			catch (PrimaryKeyException)
			{
				// A key clash is reported against the document number, so focus moves to that
				// editor.
				AppMessage.ShowErrorMessage(Localizer.GetString(BankReconStringId.ErrorMessage_DocumentNoNotExist));
				txtedtDocNo.Focus();
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
			}
			finally
			{
				Cursor.Current = cursor;
			}
		}

		/// <summary>
		/// Commits pending edits from the master binding and from the grid view into their tables.
		/// </summary>
		private void EndCurrentEdit()
		{
			this.txtedtDocNo.BindingManager.EndCurrentEdit();
			GridViewUtils.UpdateData(gvBankTrans);
		}

		private void sBtnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void sbtnDeleteDTL_Click(object sender, System.EventArgs e)
		{
			// Returns when no grid row is focused. After confirmation, the row is found again in
			// the detail table by BankTransKey and deleted.
			DataRow dataRow = gvBankTrans.GetDataRow(gvBankTrans.FocusedRowHandle);
			if (dataRow == null) return;

			if (AppMessage.ShowConfirmMessage(Localizer.GetString(BankReconStringId.ConfirmMessage_DeleteSelectedRecordConfirmation)))
			{
				DataRow row = myEntity.DataTableDetail.Rows.Find(dataRow["BankTransKey"]);
				if(row != null) row.Delete();
			}
		}

		private void barBtnReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Does nothing until a report exists; options edited in the dialog are then saved.
			if (myReport == null) return;

			FormBasicReportOption.ShowReportOption(myReport.ReportOption);
			myReport.SaveReportOption();
		}

		/// <summary>
		/// The title includes the slip's DocNo; myReport is set whenever this button is enabled.
		/// </summary>
		private void previewButton1_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
		{
			CYDETOR.TelroNex.Report.ReportInfo info = new CYDETOR.TelroNex.Report.ReportInfo(
				Localizer.GetString(BankReconStringId.BankSlipReportTitle, myEntity.DocNo), 
				AccessRightStringId.ModuleBankStatement.ToString(), 
				AccessRightStringId.ModuleBankSlip.ToString(), "");

			CYDETOR.TelroNex.Report.ReportTool.PreviewReport("Bank Slip Report", myReport.GetReportDataSource(), myDBSetting,
				e.DefaultReport, false, myReport.ReportOption, info);
		}

		/// <summary>
		/// Same report info as preview, but prints instead.
		/// </summary>
		private void printButton1_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
		{
			CYDETOR.TelroNex.Report.ReportInfo info = new CYDETOR.TelroNex.Report.ReportInfo(
				Localizer.GetString(BankReconStringId.BankSlipReportTitle, myEntity.DocNo), 
				AccessRightStringId.ModuleBankStatement.ToString(), 
				AccessRightStringId.ModuleBankSlip.ToString(), "");

			CYDETOR.TelroNex.Report.ReportTool.PrintReport("Bank Slip Report", myReport.GetReportDataSource(), myDBSetting,
				e.DefaultReport, myReport.ReportOption, info);
		}

		/// <summary>
		/// Enabled only after myReport has been created.
		/// </summary>
		private void barBtnDesign_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			myReport.DesignReport();
		}

		private void FormBankSlipEntry_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Pending edits are flushed before HasChange is read, as in save. Yes saves, and any
			// exception from that save cancels the close. No closes without saving. Any other
			// answer keeps the form open.
			if(myEntity == null) return;
			
			EndCurrentEdit();

			if (myEntity.HasChange)
			{
				// Brings the form to the front so the prompt shows over it.
				this.Activate();

				DialogResult result = AppMessage.ShowConfirmSaveChangesMessage(this);
				if (result == DialogResult.Yes)
				{
					try
					{
						myEntity.Save();
					}
					catch
					{
						e.Cancel = true;
					}
				}
				else if (result == DialogResult.No)
				{
					e.Cancel = false;
				}
				else
				{
					e.Cancel = true;
				}
			}
		}

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are disposed only on an explicit Dispose, not from a finalizer.
			if (disposing)
				if (components != null) 
				{
					components.Dispose();
				}

			base.Dispose( disposing );
		}

		#endregion

		#region Auto Generated Code

		private DevExpress.XtraEditors.PanelControl panBank;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.LabelControl lblDescription;
		private DevExpress.XtraEditors.LookUpEdit luedtAccNo;
		private DevExpress.XtraEditors.TextEdit txtedtDocNo;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.DateEdit datedtDocDate;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		#region Required designer variable.

		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraEditors.GroupControl gCtlSearchCriteria;
		private DevExpress.XtraEditors.DateEdit datedtTo;
		private DevExpress.XtraEditors.LabelControl labelControl6;
		private DevExpress.XtraEditors.DateEdit datedtFrom;
		private DevExpress.XtraEditors.LabelControl labelControl5;
		private DevExpress.XtraEditors.SimpleButton sBtnSearch;
		private DevExpress.XtraGrid.GridControl gCtlBankTrans;
		private DevExpress.XtraGrid.Views.Grid.GridView gvBankTrans;
		/// <summary>
		/// Check editor that stores "T" or "F" rather than a boolean.
		/// </summary>
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditTick;
		private DevExpress.XtraGrid.Columns.GridColumn colPaymentAmt;
		private DevExpress.XtraGrid.Columns.GridColumn colChequeNo;
		private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
		private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
		private DevExpress.XtraGrid.Columns.GridColumn colDescription;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditAccNo;
		private DevExpress.XtraEditors.CheckEdit chkedtIsIncludeOthers;
		private DevExpress.XtraEditors.PanelControl panTick;
		private DevExpress.XtraEditors.PanelControl panBottom;
		private DevExpress.XtraEditors.SimpleButton sBtnClose;
		private DevExpress.XtraEditors.SimpleButton sBtnSave;
		private DevExpress.XtraEditors.TextEdit txtedtChequeNo;
		private DevExpress.XtraEditors.LabelControl labelControl7;
		/// <summary>
		/// Supplies the delete button's icon at index 1.
		/// </summary>
		private System.Windows.Forms.ImageList imageList1;
		private DevExpress.XtraEditors.SimpleButton sbtnDeleteDTL;
		private DevExpress.XtraEditors.LabelControl lblViewMsg;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarSubItem barSubItem1;
		private DevExpress.XtraBars.BarButtonItem barBtnDesign;
		private DevExpress.XtraBars.BarButtonItem barBtnReport;
		/// <summary>
		/// Enabled for an existing slip on open, or after the first successful save.
		/// </summary>
		private CYDETOR.TelroNex.Controls.PrintButton printButton1;
		private CYDETOR.TelroNex.Controls.PreviewButton previewButton1;
		#endregion

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBankSlipEntry));
			this.panBank = new DevExpress.XtraEditors.PanelControl();
			this.lblViewMsg = new DevExpress.XtraEditors.LabelControl();
			this.datedtDocDate = new DevExpress.XtraEditors.DateEdit();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.txtedtDocNo = new DevExpress.XtraEditors.TextEdit();
			this.lblDescription = new DevExpress.XtraEditors.LabelControl();
			this.luedtAccNo = new DevExpress.XtraEditors.LookUpEdit();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.gCtlSearchCriteria = new DevExpress.XtraEditors.GroupControl();
			this.txtedtChequeNo = new DevExpress.XtraEditors.TextEdit();
			this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
			this.chkedtIsIncludeOthers = new DevExpress.XtraEditors.CheckEdit();
			this.sBtnSearch = new DevExpress.XtraEditors.SimpleButton();
			this.datedtTo = new DevExpress.XtraEditors.DateEdit();
			this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
			this.datedtFrom = new DevExpress.XtraEditors.DateEdit();
			this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
			this.gCtlBankTrans = new DevExpress.XtraGrid.GridControl();
			this.gvBankTrans = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colChequeNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPaymentAmt = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemLookUpEditAccNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.repositoryItemCheckEditTick = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.panTick = new DevExpress.XtraEditors.PanelControl();
			this.sbtnDeleteDTL = new DevExpress.XtraEditors.SimpleButton();
			this.imageList1 = new System.Windows.Forms.ImageList();
			this.panBottom = new DevExpress.XtraEditors.PanelControl();
			this.printButton1 = new CYDETOR.TelroNex.Controls.PrintButton();
			this.previewButton1 = new CYDETOR.TelroNex.Controls.PreviewButton();
			this.sBtnClose = new DevExpress.XtraEditors.SimpleButton();
			this.sBtnSave = new DevExpress.XtraEditors.SimpleButton();
			this.barManager1 = new DevExpress.XtraBars.BarManager();
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
			this.barBtnDesign = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnReport = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			((System.ComponentModel.ISupportInitialize)(this.panBank)).BeginInit();
			this.panBank.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.datedtDocDate.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.datedtDocDate.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtDocNo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.luedtAccNo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gCtlSearchCriteria)).BeginInit();
			this.gCtlSearchCriteria.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtedtChequeNo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtIsIncludeOthers.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.datedtTo.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.datedtTo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.datedtFrom.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.datedtFrom.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gCtlBankTrans)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvBankTrans)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditAccNo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditTick)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panTick)).BeginInit();
			this.panTick.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panBottom)).BeginInit();
			this.panBottom.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			this.SuspendLayout();
			// 
			// panBank
			// 
			this.panBank.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panBank.Controls.Add(this.lblViewMsg);
			this.panBank.Controls.Add(this.datedtDocDate);
			this.panBank.Controls.Add(this.labelControl4);
			this.panBank.Controls.Add(this.labelControl3);
			this.panBank.Controls.Add(this.txtedtDocNo);
			this.panBank.Controls.Add(this.lblDescription);
			this.panBank.Controls.Add(this.luedtAccNo);
			this.panBank.Controls.Add(this.labelControl1);
			resources.ApplyResources(this.panBank, "panBank");
			this.panBank.Name = "panBank";
			// 
			// lblViewMsg
			// 
			this.lblViewMsg.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblViewMsg.Appearance.Font")));
			this.lblViewMsg.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblViewMsg.Appearance.ForeColor")));
			resources.ApplyResources(this.lblViewMsg, "lblViewMsg");
			this.lblViewMsg.Name = "lblViewMsg";
			// 
			// datedtDocDate
			// 
			resources.ApplyResources(this.datedtDocDate, "datedtDocDate");
			this.datedtDocDate.Name = "datedtDocDate";
			this.datedtDocDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("datedtDocDate.Properties.Buttons"))))});
			this.datedtDocDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("datedtDocDate.Properties.CalendarTimeProperties.Buttons"))))});
			// 
			// labelControl4
			// 
			resources.ApplyResources(this.labelControl4, "labelControl4");
			this.labelControl4.Name = "labelControl4";
			// 
			// labelControl3
			// 
			resources.ApplyResources(this.labelControl3, "labelControl3");
			this.labelControl3.Name = "labelControl3";
			// 
			// txtedtDocNo
			// 
			resources.ApplyResources(this.txtedtDocNo, "txtedtDocNo");
			this.txtedtDocNo.Name = "txtedtDocNo";
			// 
			// lblDescription
			// 
			this.lblDescription.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblDescription.Appearance.Font")));
			this.lblDescription.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblDescription.Appearance.ForeColor")));
			resources.ApplyResources(this.lblDescription, "lblDescription");
			this.lblDescription.Name = "lblDescription";
			// 
			// luedtAccNo
			// 
			resources.ApplyResources(this.luedtAccNo, "luedtAccNo");
			this.luedtAccNo.Name = "luedtAccNo";
			this.luedtAccNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtAccNo.Properties.Buttons"))))});
			this.luedtAccNo.EditValueChanged += new System.EventHandler(this.luedtAccNo_EditValueChanged);
			// 
			// labelControl1
			// 
			resources.ApplyResources(this.labelControl1, "labelControl1");
			this.labelControl1.Name = "labelControl1";
			// 
			// gCtlSearchCriteria
			// 
			this.gCtlSearchCriteria.Controls.Add(this.txtedtChequeNo);
			this.gCtlSearchCriteria.Controls.Add(this.labelControl7);
			this.gCtlSearchCriteria.Controls.Add(this.chkedtIsIncludeOthers);
			this.gCtlSearchCriteria.Controls.Add(this.sBtnSearch);
			this.gCtlSearchCriteria.Controls.Add(this.datedtTo);
			this.gCtlSearchCriteria.Controls.Add(this.labelControl6);
			this.gCtlSearchCriteria.Controls.Add(this.datedtFrom);
			this.gCtlSearchCriteria.Controls.Add(this.labelControl5);
			resources.ApplyResources(this.gCtlSearchCriteria, "gCtlSearchCriteria");
			this.gCtlSearchCriteria.Name = "gCtlSearchCriteria";
			// 
			// txtedtChequeNo
			// 
			resources.ApplyResources(this.txtedtChequeNo, "txtedtChequeNo");
			this.txtedtChequeNo.Name = "txtedtChequeNo";
			// 
			// labelControl7
			// 
			resources.ApplyResources(this.labelControl7, "labelControl7");
			this.labelControl7.Name = "labelControl7";
			// 
			// chkedtIsIncludeOthers
			// 
			resources.ApplyResources(this.chkedtIsIncludeOthers, "chkedtIsIncludeOthers");
			this.chkedtIsIncludeOthers.Name = "chkedtIsIncludeOthers";
			this.chkedtIsIncludeOthers.Properties.Caption = resources.GetString("chkedtIsIncludeOthers.Properties.Caption");
			// 
			// sBtnSearch
			// 
			resources.ApplyResources(this.sBtnSearch, "sBtnSearch");
			this.sBtnSearch.Name = "sBtnSearch";
			this.sBtnSearch.Click += new System.EventHandler(this.sBtnSearch_Click);
			// 
			// datedtTo
			// 
			resources.ApplyResources(this.datedtTo, "datedtTo");
			this.datedtTo.Name = "datedtTo";
			this.datedtTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("datedtTo.Properties.Buttons"))))});
			this.datedtTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("datedtTo.Properties.CalendarTimeProperties.Buttons"))))});
			this.datedtTo.Validated += new System.EventHandler(this.datedtTo_Validated);
			// 
			// labelControl6
			// 
			resources.ApplyResources(this.labelControl6, "labelControl6");
			this.labelControl6.Name = "labelControl6";
			// 
			// datedtFrom
			// 
			resources.ApplyResources(this.datedtFrom, "datedtFrom");
			this.datedtFrom.Name = "datedtFrom";
			this.datedtFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("datedtFrom.Properties.Buttons"))))});
			this.datedtFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("datedtFrom.Properties.CalendarTimeProperties.Buttons"))))});
			// 
			// labelControl5
			// 
			resources.ApplyResources(this.labelControl5, "labelControl5");
			this.labelControl5.Name = "labelControl5";
			// 
			// gCtlBankTrans
			// 
			resources.ApplyResources(this.gCtlBankTrans, "gCtlBankTrans");
			this.gCtlBankTrans.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.gCtlBankTrans.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this.gCtlBankTrans.EmbeddedNavigator.Buttons.Edit.Visible = false;
			this.gCtlBankTrans.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this.gCtlBankTrans.EmbeddedNavigator.Buttons.Remove.Visible = false;
			this.gCtlBankTrans.MainView = this.gvBankTrans;
			this.gCtlBankTrans.Name = "gCtlBankTrans";
			this.gCtlBankTrans.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEditAccNo,
            this.repositoryItemCheckEditTick});
			this.gCtlBankTrans.UseEmbeddedNavigator = true;
			this.gCtlBankTrans.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvBankTrans});
			// 
			// gvBankTrans
			// 
			this.gvBankTrans.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDocDate,
            this.colChequeNo,
            this.colPaymentAmt,
            this.colDocNo,
            this.colDescription});
			this.gvBankTrans.CustomizationFormBounds = new System.Drawing.Rectangle(627, 558, 216, 178);
			this.gvBankTrans.GridControl = this.gCtlBankTrans;
			this.gvBankTrans.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvBankTrans.GroupSummary"))), resources.GetString("gvBankTrans.GroupSummary1"), this.colPaymentAmt, resources.GetString("gvBankTrans.GroupSummary2"))});
			this.gvBankTrans.Name = "gvBankTrans";
			this.gvBankTrans.OptionsBehavior.AllowIncrementalSearch = true;
			this.gvBankTrans.OptionsCustomization.AllowFilter = false;
			this.gvBankTrans.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
			this.gvBankTrans.OptionsView.ShowFooter = true;
			this.gvBankTrans.OptionsView.ShowGroupPanel = false;
			// 
			// colDocDate
			// 
			resources.ApplyResources(this.colDocDate, "colDocDate");
			this.colDocDate.FieldName = "DocDate";
			this.colDocDate.Name = "colDocDate";
			this.colDocDate.OptionsColumn.AllowEdit = false;
			// 
			// colChequeNo
			// 
			resources.ApplyResources(this.colChequeNo, "colChequeNo");
			this.colChequeNo.FieldName = "ChequeNo";
			this.colChequeNo.Name = "colChequeNo";
			this.colChequeNo.OptionsColumn.AllowEdit = false;
			// 
			// colPaymentAmt
			// 
			resources.ApplyResources(this.colPaymentAmt, "colPaymentAmt");
			this.colPaymentAmt.FieldName = "PaymentAmt";
			this.colPaymentAmt.Name = "colPaymentAmt";
			this.colPaymentAmt.OptionsColumn.AllowEdit = false;
			this.colPaymentAmt.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colPaymentAmt.Summary"))))});
			// 
			// colDocNo
			// 
			resources.ApplyResources(this.colDocNo, "colDocNo");
			this.colDocNo.FieldName = "DocNo";
			this.colDocNo.Name = "colDocNo";
			this.colDocNo.OptionsColumn.AllowEdit = false;
			// 
			// colDescription
			// 
			resources.ApplyResources(this.colDescription, "colDescription");
			this.colDescription.FieldName = "Description";
			this.colDescription.Name = "colDescription";
			this.colDescription.OptionsColumn.AllowEdit = false;
			// 
			// repositoryItemLookUpEditAccNo
			// 
			resources.ApplyResources(this.repositoryItemLookUpEditAccNo, "repositoryItemLookUpEditAccNo");
			this.repositoryItemLookUpEditAccNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditAccNo.Buttons"))))});
			this.repositoryItemLookUpEditAccNo.Name = "repositoryItemLookUpEditAccNo";
			this.repositoryItemLookUpEditAccNo.ValidateOnEnterKey = true;
			// 
			// repositoryItemCheckEditTick
			// 
			resources.ApplyResources(this.repositoryItemCheckEditTick, "repositoryItemCheckEditTick");
			this.repositoryItemCheckEditTick.Name = "repositoryItemCheckEditTick";
			this.repositoryItemCheckEditTick.ValueChecked = "T";
			this.repositoryItemCheckEditTick.ValueUnchecked = "F";
			// 
			// panTick
			// 
			this.panTick.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panTick.Controls.Add(this.sbtnDeleteDTL);
			resources.ApplyResources(this.panTick, "panTick");
			this.panTick.Name = "panTick";
			// 
			// sbtnDeleteDTL
			// 
			this.sbtnDeleteDTL.ImageIndex = 1;
			this.sbtnDeleteDTL.ImageList = this.imageList1;
			resources.ApplyResources(this.sbtnDeleteDTL, "sbtnDeleteDTL");
			this.sbtnDeleteDTL.Name = "sbtnDeleteDTL";
			this.sbtnDeleteDTL.TabStop = false;
			this.sbtnDeleteDTL.Click += new System.EventHandler(this.sbtnDeleteDTL_Click);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			this.imageList1.Images.SetKeyName(3, "");
			this.imageList1.Images.SetKeyName(4, "");
			this.imageList1.Images.SetKeyName(5, "");
			this.imageList1.Images.SetKeyName(6, "");
			// 
			// panBottom
			// 
			this.panBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panBottom.Controls.Add(this.printButton1);
			this.panBottom.Controls.Add(this.previewButton1);
			this.panBottom.Controls.Add(this.sBtnClose);
			this.panBottom.Controls.Add(this.sBtnSave);
			resources.ApplyResources(this.panBottom, "panBottom");
			this.panBottom.Name = "panBottom";
			// 
			// printButton1
			// 
			resources.ApplyResources(this.printButton1, "printButton1");
			this.printButton1.Name = "printButton1";
			this.printButton1.ReportType = "";
			this.printButton1.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.printButton1_Print);
			// 
			// previewButton1
			// 
			resources.ApplyResources(this.previewButton1, "previewButton1");
			this.previewButton1.Name = "previewButton1";
			this.previewButton1.ReportType = "";
			this.previewButton1.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.previewButton1_Preview);
			// 
			// sBtnClose
			// 
			resources.ApplyResources(this.sBtnClose, "sBtnClose");
			this.sBtnClose.Name = "sBtnClose";
			this.sBtnClose.Click += new System.EventHandler(this.sBtnClose_Click);
			// 
			// sBtnSave
			// 
			resources.ApplyResources(this.sBtnSave, "sBtnSave");
			this.sBtnSave.Name = "sBtnSave";
			this.sBtnSave.Click += new System.EventHandler(this.sBtnSave_Click);
			// 
			// barManager1
			// 
			this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.barBtnDesign,
            this.barBtnReport});
			this.barManager1.MaxItemId = 3;
			// 
			// bar1
			// 
			this.bar1.BarName = "Tools";
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 0;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1)});
			this.bar1.OptionsBar.AllowQuickCustomization = false;
			this.bar1.OptionsBar.DrawDragBorder = false;
			this.bar1.OptionsBar.UseWholeRow = true;
			resources.ApplyResources(this.bar1, "bar1");
			// 
			// barSubItem1
			// 
			resources.ApplyResources(this.barSubItem1, "barSubItem1");
			this.barSubItem1.Id = 0;
			this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesign),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnReport, true)});
			this.barSubItem1.Name = "barSubItem1";
			// 
			// barBtnDesign
			// 
			resources.ApplyResources(this.barBtnDesign, "barBtnDesign");
			this.barBtnDesign.Enabled = false;
			this.barBtnDesign.Id = 1;
			this.barBtnDesign.Name = "barBtnDesign";
			this.barBtnDesign.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDesign_ItemClick);
			// 
			// barBtnReport
			// 
			resources.ApplyResources(this.barBtnReport, "barBtnReport");
			this.barBtnReport.Id = 2;
			this.barBtnReport.Name = "barBtnReport";
			this.barBtnReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnReport_ItemClick);
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
			// 
			// FormBankSlipEntry
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.gCtlBankTrans);
			this.Controls.Add(this.panTick);
			this.Controls.Add(this.gCtlSearchCriteria);
			this.Controls.Add(this.panBank);
			this.Controls.Add(this.panBottom);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "FormBankSlipEntry";
			this.Activated += new System.EventHandler(this.FormBankSlipEntry_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormBankSlipEntry_FormClosing);
			this.Load += new System.EventHandler(this.FormBankSlipEntry_Load);
			((System.ComponentModel.ISupportInitialize)(this.panBank)).EndInit();
			this.panBank.ResumeLayout(false);
			this.panBank.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.datedtDocDate.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.datedtDocDate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtDocNo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.luedtAccNo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gCtlSearchCriteria)).EndInit();
			this.gCtlSearchCriteria.ResumeLayout(false);
			this.gCtlSearchCriteria.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtedtChequeNo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtIsIncludeOthers.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.datedtTo.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.datedtTo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.datedtFrom.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.datedtFrom.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gCtlBankTrans)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvBankTrans)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditAccNo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditTick)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panTick)).EndInit();
			this.panTick.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panBottom)).EndInit();
			this.panBottom.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}

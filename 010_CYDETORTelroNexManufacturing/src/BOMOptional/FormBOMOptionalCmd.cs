/*
 * Runs a maintenance screen for BOM optional records. The constructor fills the command object's
 * table with every record, including any extra columns that udfUtil returns for "BOMOptional", and
 * the Load handler binds that table to the grid. Buttons and hotkeys call the new, edit, delete
 * and print actions. Each of the first three checks an access right first, then works on the
 * grid's selected row through myBOMOptionalCommand. Entry forms open on their own thread, while
 * the print form is kept in a field and reused.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ActivityStream;
namespace CYDETOR.TelroNex.Manufacturing.BOMOptional
{
    /// <summary>
    /// Summary description for FormBOMOptionalCmd.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormBOMOptionalCmd : DevExpress.XtraEditors.XtraForm
    {
		private CYDETOR.Data.DBSetting myDBSetting = null;
		/// <summary>
		/// Holds the data table shown in the grid and performs new, fetch and delete. It is also
		/// handed to the print form, so both read the same data.
		/// </summary>
		private BOMOptionalCommand myBOMOptionalCommand = null;
        private UserAuthentication myUserAuthentication;
        private DevExpress.XtraBars.BarButtonItem barBtnDocumentReport;
        private DevExpress.XtraBars.BarButtonItem barBtnListingReport;
        private DevExpress.XtraBars.BarButtonItem barBtnReportOption;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraEditors.PanelControl panelCmd;
        private DevExpress.XtraEditors.PanelControl panelGrid;
        private DevExpress.XtraEditors.SimpleButton sbtnDel;
        private DevExpress.XtraEditors.SimpleButton sbtnEdit;
        private DevExpress.XtraEditors.SimpleButton sbtnNew;
        private DevExpress.XtraEditors.SimpleButton sbtnPrint;
        /// <summary>
        /// Reused by GeneralPrint while it can take focus, and replaced with a new form when it is
        /// null or cannot.
        /// </summary>
        private FormBOMOptionalPrint myFrmPrint = null;
        private CYDETOR.TelroNex.Manufacturing.BOMOptional.UCBOMOptionalGrid ucbomOptionalGrid1;
        private System.ComponentModel.IContainer components;

        public FormBOMOptionalCmd(CYDETOR.Data.DBSetting dbSetting)
        {
			//
			// Required for Windows Form Designer support
			//
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            myBOMOptionalCommand = new BOMOptionalCommand();
            // The command is built from dbSetting, and its FormOwner is set to this form on the
            // next line.
            myBOMOptionalCommand = BOMOptionalCommand.Create(dbSetting);
            myBOMOptionalCommand.FormOwner = this;
			// Each extra column adds ", FieldName" to this string. Columns A and B give ", A, B",
			// so the query ends "IsActive , A, B FROM BOMOptional". With no columns the string
			// stays empty and only the five fixed columns are selected.
			string fields = ""; 
			UDFUtil udfUtil = new UDFUtil(myDBSetting);
			foreach ( UDFColumn column in udfUtil.GetUDF("BOMOptional")) {
				fields += ", " + column.FieldName;
			}			 
			//to initialize data into BOMOptional data table
            myBOMOptionalCommand.BrowseAll("SELECT BOMOptionalKey, BOMOptionalCode, Description, Desc2, IsActive " + fields + " FROM BOMOptional");
            //To initialize the UCBOMOptional User Control 
            ucbomOptionalGrid1.Initialize(dbSetting);
            // Uses the same topic that InitializeComponent assigns to panelHeader1.HelpTopicId.
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "BOM_Material_Usage_Inquiry.htm");
            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(BOMOptionalString.OpenBOMOptionalMaintenance, myUserAuthentication.LoginUserID), "");
        }

		#region Private Method
        private void GeneralPrint()
        {
            // A first call creates and shows the form. A later call maximizes and raises it if it
            // can still take focus. Otherwise a fresh form is built over the same command object.
            if (myFrmPrint == null)
            {
				myFrmPrint = new FormBOMOptionalPrint(myBOMOptionalCommand);
                myFrmPrint.Show();
            }
            else if (myFrmPrint.CanFocus)
            {
                myFrmPrint.WindowState = FormWindowState.Maximized;
                myFrmPrint.BringToFront();	
            }
            else
            {
				myFrmPrint = new FormBOMOptionalPrint(myBOMOptionalCommand);
                myFrmPrint.Show();
            }

        }

        private void NewDocument()
        {
            // Stops when the current user lacks the right to create a record.
            if (!myUserAuthentication.AccessRight.IsAccessible("MF_BOPT_NEW", this))
            {
                return;
            }

			StartEntryForm (myBOMOptionalCommand.NewBOMOptional(), myDBSetting);
            
		}

        private void EditDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("MF_BOPT_EDIT", this))
            {
                return;
            }

			try
			{
                // Returns the grid's selected row, or null when nothing is selected, which leads
                // to the "not selected" message below.
                DataRow foundRow = ucbomOptionalGrid1.GetDataRow();
                if (foundRow != null)
				{
                    // Fetches the record again by its key for editing. A null result leads to the
                    // "records not exist" message.
                    BOMOptionalEntity BOMOptionalEntity = myBOMOptionalCommand.ViewEditBOMOptional(CYDETOR.Data.Convert.ToDBInt64(foundRow["BOMOptionalKey"]), BOMOptionalCommand.Action.Edit);
                    if (BOMOptionalEntity != null)
					{
                        StartEntryForm(BOMOptionalEntity, myDBSetting);
					}
					else
					{
						AppMessage.ShowErrorMessage(Localizer.GetString(BOMOptionalMaintStringId.ErrorMessage_RecordsNotExist));
					}
				}
				else
				{
					AppMessage.ShowInformationMessage(Localizer.GetString(BOMOptionalMaintStringId.ErrorMessage_RecordNotSelected));
				}
			}
			catch (Exception exc)
			{
				AppMessage.ShowErrorMessage(exc.Message);
			}
		}

		void DeleteDocument()
		{
            if (!myUserAuthentication.AccessRight.IsAccessible("MF_BOPT_DELETE", this))
            {
                return;
            }

			DataRow foundRow = ucbomOptionalGrid1.GetDataRow();
            if (foundRow != null)
			{
                // The confirmation names the record by its code before anything is deleted.
                if (AppMessage.ShowConfirmMessage(Localizer.GetString(BOMOptionalMaintStringId.ConfirmMessage_DeleteBOMOptional, foundRow["BOMOptionalCode"].ToString())))
				{
                    // The single key is wrapped in an array, so the success message in Delete
                    // reports a count of 1.
                    this.Delete(new long[] { CYDETOR.Data.Convert.ToDBInt64(foundRow["BOMOptionalKey"]) }, foundRow["BOMOptionalCode"].ToString());
                }
			}
			else
			{
				AppMessage.ShowInformationMessage(Localizer.GetString(BOMOptionalMaintStringId.ErrorMessage_RecordNotSelected));
			}
		}

		/// <summary>
		/// Deletes the given keys, reports how many keys were passed and logs the code. Exceptions
		/// other than DBConcurrencyException and AppException are not caught here.
		/// </summary>
		void Delete(long[] BOMOptionalKey, string BOMOptionalCode)
		{
			try
			{
				myBOMOptionalCommand.DeleteData( BOMOptionalKey);
				AppMessage.ShowInformationMessage(this, Localizer.GetString(BOMOptionalMaintStringId.ShowMessage_TotalDeletedSuccessfully, BOMOptionalKey.Length.ToString()));
                Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(BOMOptionalString.DeletedBOMOptionalCode, myUserAuthentication.LoginUserID, BOMOptionalCode.ToString()), "");
            }
			catch (DBConcurrencyException)
			{				
				// A concurrency conflict in DeleteData aborts the delete with a message and writes
				// no activity log.
				AppMessage.ShowErrorMessage(this, Localizer.GetString(BOMOptionalMaintStringId.ErrorMessage_OperationAborted));
			}
			catch (AppException exc)
			{
				AppMessage.ShowErrorMessage(this, exc.Message);
			}
		}

		/// <summary>
		/// ThreadForm receives the entry form's type name along with the runtime types and values
		/// of both arguments. FormBOMOptionalEntry therefore needs a constructor that accepts
		/// exactly these two types.
		/// </summary>
		public static void StartEntryForm(BOMOptionalEntity bomOptionalEntity, CYDETOR.Data.DBSetting dbSetting)
		{
			new ThreadForm(typeof(FormBOMOptionalEntry).AssemblyQualifiedName, 
				new Type[2]{bomOptionalEntity.GetType(), dbSetting.GetType()}, 
				new object[2]{bomOptionalEntity, dbSetting}).Show();
		}
		#endregion Private Method

		#region Controls Methods
        private void sbtnEdit_Click(object sender, System.EventArgs e)
        {
            EditDocument();
        }

        private void sbtnDel_Click(object sender, System.EventArgs e)
        {
            DeleteDocument();
        }

        private void sbtnPrint_Click(object sender, System.EventArgs e)
        {
            GeneralPrint();
        }

        /// <summary>
        /// Wired to sbtnNew's Click event in InitializeComponent, so it starts a new record.
        /// </summary>
        private void sbtnView_Click(object sender, System.EventArgs e)
        {
            NewDocument();
        }

        private void FormBOMOptionalCmd_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
			// KeyPreview lets the form see these keys before the focused control does. Each event
			// carries one KeyCode, so at most one action runs: Insert is new, F2 is edit, Delete
			// removes, F7 prints and Escape closes.
			if ( e.KeyCode == Keys.Insert )	{
                this.NewDocument();
			} else if ( e.KeyCode == Keys.F2 ) {
                this.EditDocument();
			} 
			if ( e.KeyCode == Keys.Delete )	{
                this.DeleteDocument();
			}
            if (e.KeyCode == Keys.F7)
            {
                this.GeneralPrint();
            }
            if (e.KeyCode == Keys.Escape)
            {
                base.Close();
            }
        }

        private void FormBOMOptionalCmd_Load(object sender, System.EventArgs e)
        {
            // Binding happens here rather than in the constructor, after BrowseAll has already
            // filled the table.
            this.ucbomOptionalGrid1.DataSource = myBOMOptionalCommand.DtblBOMOptional;
        }
		#endregion Controls Methods

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container when it exists, then lets the base form
            // release the rest.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Builds the toolbar manager, the button panel, the grid panel and the header. It also
        /// wires the click, Load and KeyDown handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBOMOptionalCmd));
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDocumentReport = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnListingReport = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnReportOption = new DevExpress.XtraBars.BarButtonItem();
            this.panelCmd = new DevExpress.XtraEditors.PanelControl();
            this.sbtnPrint = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnNew = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.panelGrid = new DevExpress.XtraEditors.PanelControl();
            this.ucbomOptionalGrid1 = new CYDETOR.TelroNex.Manufacturing.BOMOptional.UCBOMOptionalGrid();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCmd)).BeginInit();
            this.panelCmd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).BeginInit();
            this.panelGrid.SuspendLayout();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.barBtnDocumentReport,
            this.barBtnListingReport,
            this.barBtnReportOption});
            this.barManager1.MaxItemId = 4;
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
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDocumentReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnListingReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnReportOption, true)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barBtnDocumentReport
            // 
            resources.ApplyResources(this.barBtnDocumentReport, "barBtnDocumentReport");
            this.barBtnDocumentReport.Id = 1;
            this.barBtnDocumentReport.Name = "barBtnDocumentReport";
            // 
            // barBtnListingReport
            // 
            resources.ApplyResources(this.barBtnListingReport, "barBtnListingReport");
            this.barBtnListingReport.Id = 2;
            this.barBtnListingReport.Name = "barBtnListingReport";
            // 
            // barBtnReportOption
            // 
            resources.ApplyResources(this.barBtnReportOption, "barBtnReportOption");
            this.barBtnReportOption.Id = 3;
            this.barBtnReportOption.Name = "barBtnReportOption";
            // 
            // panelCmd
            // 
            this.panelCmd.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCmd.Controls.Add(this.sbtnPrint);
            this.panelCmd.Controls.Add(this.sbtnDel);
            this.panelCmd.Controls.Add(this.sbtnNew);
            this.panelCmd.Controls.Add(this.sbtnEdit);
            resources.ApplyResources(this.panelCmd, "panelCmd");
            this.panelCmd.Name = "panelCmd";
            // 
            // sbtnPrint
            // 
            resources.ApplyResources(this.sbtnPrint, "sbtnPrint");
            this.sbtnPrint.Name = "sbtnPrint";
            this.sbtnPrint.Click += new System.EventHandler(this.sbtnPrint_Click);
            // 
            // sbtnDel
            // 
            this.sbtnDel.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sbtnDel.Appearance.ForeColor")));
            this.sbtnDel.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.sbtnDel, "sbtnDel");
            this.sbtnDel.Name = "sbtnDel";
            this.sbtnDel.Click += new System.EventHandler(this.sbtnDel_Click);
            // 
            // sbtnNew
            // 
            resources.ApplyResources(this.sbtnNew, "sbtnNew");
            this.sbtnNew.Name = "sbtnNew";
            this.sbtnNew.Click += new System.EventHandler(this.sbtnView_Click);
            // 
            // sbtnEdit
            // 
            resources.ApplyResources(this.sbtnEdit, "sbtnEdit");
            this.sbtnEdit.Name = "sbtnEdit";
            this.sbtnEdit.Click += new System.EventHandler(this.sbtnEdit_Click);
            // 
            // panelGrid
            // 
            this.panelGrid.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelGrid.Appearance.BackColor")));
            this.panelGrid.Appearance.Options.UseBackColor = true;
            this.panelGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelGrid.Controls.Add(this.ucbomOptionalGrid1);
            resources.ApplyResources(this.panelGrid, "panelGrid");
            this.panelGrid.Name = "panelGrid";
            // 
            // ucbomOptionalGrid1
            // 
            this.ucbomOptionalGrid1.ColumnAutoWidth = true;
            resources.ApplyResources(this.ucbomOptionalGrid1, "ucbomOptionalGrid1");
            this.ucbomOptionalGrid1.Name = "ucbomOptionalGrid1";
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "BOM_Material_Usage_Inquiry.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormBOMOptionalCmd
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelGrid);
            this.Controls.Add(this.panelCmd);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormBOMOptionalCmd";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FormBOMOptionalCmd_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormBOMOptionalCmd_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCmd)).EndInit();
            this.panelCmd.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).EndInit();
            this.panelGrid.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Windows Form Designer generated code
	}
}

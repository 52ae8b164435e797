/*
 * Edits a single project or department row through a modal dialog that holds its code, two
 * descriptions, an active flag and any user-defined-field tabs. The constructor chosen sets either
 * myAcc or myAcc2 together with myReportType, and every later method branches on myReportType to
 * reach the matching entity and command. BindingData binds the editors to the entity's table
 * through one shared CurrencyManager. Saving commits that edit, validates with CheckEntry, may
 * cascade the active flag to all descendants, and then saves the entity. Closing prompts before
 * discarding typed values.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.UDF;

using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.GeneralMaint.Project
{
	public class DialogProjectMaint : DevExpress.XtraEditors.XtraForm
	{
		private CYDETOR.Data.DBSetting myDBSetting;
		/// <summary>
		/// Set only by the project constructor; it stays null when the dialog edits a department.
		/// </summary>
		private ProjectEntity myAcc;
        /// <summary>
        /// Set only by the department constructor; it stays null when the dialog edits a project.
        /// </summary>
        private DepartmentEntity myAcc2;
		private DataTable dtMain;
        /// <summary>
        /// Decides, in every method, whether the project fields and commands or the department ones
        /// are used.
        /// </summary>
        private ProjectType myReportType;

        /// <summary>
        /// The parent code as text, captured before BindingData runs, because BindingData reads it
        /// to position the binding.
        /// </summary>
        private string myProjectParentCode;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraEditors.CheckEdit chkActive;
		private DevExpress.XtraEditors.CheckEdit chkAllSubActive;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.PanelControl pnlEditor;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnSave;
		private DevExpress.XtraEditors.TextEdit txtDesc2;
		private DevExpress.XtraEditors.TextEdit txtDescription;
		private DevExpress.XtraEditors.TextEdit txtProjNo;
		private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblCode;

		/// <summary>
		/// The caller must pass ProjectType.Project with a ProjectEntity. Any other value sends
		/// every branch to the department path, where myAcc2 is null.
		/// </summary>
		public DialogProjectMaint(ProjectEntity acc, ProjectType reportType)
		{
			InitializeComponent();
            this.AfterInitializeComponent();
			myAcc = acc;
			myDBSetting = myAcc.Command.DBSetting;
            myReportType = reportType; 
            myProjectParentCode = acc.ParentProjNo.ToString();
			
			this.Icon = Application.Icon;
            this.Text = Localizer.GetString(GeneralMaintStringId.ProjectMaintenance);
			// Replaces the designer's fixed MaxLength of 10 with the code size configured for this
			// database.
			txtProjNo.Properties.MaxLength = CodeSize.GetProjNoSize(myDBSetting); 
			
			BindingData();
			
			InitFormControls();

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "Project_Maintenance.htm");
		}

        /// <summary>
        /// For departments, reportType must not be ProjectType.Project, or the project branches
        /// would use the null myAcc.
        /// </summary>
        public DialogProjectMaint(DepartmentEntity acc, ProjectType reportType)
        {
            InitializeComponent();
            this.AfterInitializeComponent();
            myAcc2 = acc;
            myDBSetting = myAcc2.Command.DBSetting;
            myReportType = reportType; 
            myProjectParentCode = acc.ParentDeptNo.ToString();

            this.Icon = Application.Icon;
            this.Text = Localizer.GetString(GeneralMaintStringId.DepartmentMaintenance);
            txtProjNo.Properties.MaxLength = CodeSize.GetDeptNoSize(myDBSetting);  

            BindingData();

            InitFormControls();

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "Department_Maintenance.htm");
        }

		private void BindingData()
		{
			// Clearing first avoids the ArgumentException WinForms throws when the same property
			// is bound twice, so binding can be redone.
			txtProjNo.DataBindings.Clear();
			txtDescription.DataBindings.Clear();
			txtDesc2.DataBindings.Clear();
			chkActive.DataBindings.Clear();
            if (myReportType == ProjectType.Project)
            {
                dtMain = myAcc.ProjectTable;

                // DataView.Find searches the sort key, so sorting by the code column makes the
                // Find calls below match on codes; Find returns -1 when no row matches.
                dtMain.DefaultView.Sort = myAcc.Command.ProjectCode;
                CurrencyManager custMgr = (CurrencyManager)txtProjNo.BindingContext[dtMain];
                if (myAcc.ParentProjNo.ToString().Length == 0)
                {
                    custMgr.Position = dtMain.DefaultView.Find("");
                }
                else
                    custMgr.Position = dtMain.DefaultView.Find(myProjectParentCode);

                // A non-empty code means an existing row, so the code is locked. CheckEntry and
                // NoRepeat later read this Enabled state to tell editing apart from creating.
                if (myAcc.ProjNo.ToString().Length > 0)
                {
                    txtProjNo.Enabled = false;
                }

                txtProjNo.DataBindings.Add("EditValue", dtMain, "ProjNo");
                txtDescription.DataBindings.Add("EditValue", dtMain, "Description");
                txtDesc2.DataBindings.Add("EditValue", dtMain, "Desc2");
                chkActive.DataBindings.Add("EditValue", dtMain, "IsActive");

                // Runs the handler once so chkAllSubActive already reflects the bound active value
                // when the dialog first shows.
                chkActive_CheckedChanged(this, System.EventArgs.Empty);

                UDFUtil util = new UDFUtil(myAcc.Command.DBSetting);
                // Adds the user-defined-field tabs registered under "Project", bound to the same
                // table as the editors.
                util.SetupTabControl(xtraTabControl1, "Project", dtMain);
            }
            else
            {
                dtMain = myAcc2.DepartmentTable;

                dtMain.DefaultView.Sort = myAcc2.Command.ProjectCode;
                CurrencyManager custMgr = (CurrencyManager)txtProjNo.BindingContext[dtMain];
                if (myAcc2.ParentDeptNo.ToString().Length == 0)
                {
                    custMgr.Position = dtMain.DefaultView.Find("");
                }
                else
                    custMgr.Position = dtMain.DefaultView.Find(myProjectParentCode);

                if (myAcc2.DeptNo.ToString().Length > 0)
                {
                    txtProjNo.Enabled = false;
                }

                txtProjNo.DataBindings.Add("EditValue", dtMain, "DeptNo");
                txtDescription.DataBindings.Add("EditValue", dtMain, "Description");
                txtDesc2.DataBindings.Add("EditValue", dtMain, "Desc2");
                chkActive.DataBindings.Add("EditValue", dtMain, "IsActive");

                chkActive_CheckedChanged(this, System.EventArgs.Empty);

                UDFUtil util = new UDFUtil(myAcc2.Command.DBSetting);
                util.SetupTabControl(xtraTabControl1, "Dept", dtMain);
            }

			// With no user-defined tabs, the empty tab control is hidden and both the panel and
			// the form shrink by its height. For example, a 150-pixel tab control makes each 150
			// pixels shorter.
			if (xtraTabControl1.TabPages.Count == 0)
			{
				xtraTabControl1.Visible = false;
				pnlEditor.Height -= xtraTabControl1.Height;
				this.Height -= xtraTabControl1.Height;
			}
		}

		private void InitFormControls()
		{
			new FormControlUtil(myDBSetting).InitControls(this);
		}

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogProjectMaint));
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.chkAllSubActive = new DevExpress.XtraEditors.CheckEdit();
            this.txtDescription = new DevExpress.XtraEditors.TextEdit();
            this.txtDesc2 = new DevExpress.XtraEditors.TextEdit();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.txtProjNo = new DevExpress.XtraEditors.TextEdit();
            this.chkActive = new DevExpress.XtraEditors.CheckEdit();
            this.lblCode = new System.Windows.Forms.Label();
            this.pnlEditor = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllSubActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesc2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProjNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlEditor)).BeginInit();
            this.pnlEditor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // chkAllSubActive
            // 
            resources.ApplyResources(this.chkAllSubActive, "chkAllSubActive");
            this.chkAllSubActive.Name = "chkAllSubActive";
            this.chkAllSubActive.Properties.AccessibleDescription = resources.GetString("chkAllSubActive.Properties.AccessibleDescription");
            this.chkAllSubActive.Properties.AccessibleName = resources.GetString("chkAllSubActive.Properties.AccessibleName");
            this.chkAllSubActive.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkAllSubActive.Properties.Appearance.BackColor")));
            this.chkAllSubActive.Properties.Appearance.BorderColor = ((System.Drawing.Color)(resources.GetObject("chkAllSubActive.Properties.Appearance.BorderColor")));
            this.chkAllSubActive.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("chkAllSubActive.Properties.Appearance.GradientMode")));
            this.chkAllSubActive.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("chkAllSubActive.Properties.Appearance.Image")));
            this.chkAllSubActive.Properties.Appearance.Options.UseBackColor = true;
            this.chkAllSubActive.Properties.Appearance.Options.UseBorderColor = true;
            this.chkAllSubActive.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("chkAllSubActive.Properties.AppearanceDisabled.BackColor")));
            this.chkAllSubActive.Properties.AppearanceDisabled.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("chkAllSubActive.Properties.AppearanceDisabled.GradientMode")));
            this.chkAllSubActive.Properties.AppearanceDisabled.Image = ((System.Drawing.Image)(resources.GetObject("chkAllSubActive.Properties.AppearanceDisabled.Image")));
            this.chkAllSubActive.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.chkAllSubActive.Properties.AutoHeight = ((bool)(resources.GetObject("chkAllSubActive.Properties.AutoHeight")));
            this.chkAllSubActive.Properties.Caption = resources.GetString("chkAllSubActive.Properties.Caption");
            this.chkAllSubActive.Properties.DisplayValueChecked = resources.GetString("chkAllSubActive.Properties.DisplayValueChecked");
            this.chkAllSubActive.Properties.DisplayValueGrayed = resources.GetString("chkAllSubActive.Properties.DisplayValueGrayed");
            this.chkAllSubActive.Properties.DisplayValueUnchecked = resources.GetString("chkAllSubActive.Properties.DisplayValueUnchecked");
            this.chkAllSubActive.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.chkAllSubActive.Properties.ValueChecked = "T";
            this.chkAllSubActive.Properties.ValueGrayed = "F";
            this.chkAllSubActive.Properties.ValueUnchecked = "F";
            // 
            // txtDescription
            // 
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Properties.AccessibleDescription = resources.GetString("txtDescription.Properties.AccessibleDescription");
            this.txtDescription.Properties.AccessibleName = resources.GetString("txtDescription.Properties.AccessibleName");
            this.txtDescription.Properties.AutoHeight = ((bool)(resources.GetObject("txtDescription.Properties.AutoHeight")));
            this.txtDescription.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtDescription.Properties.Mask.AutoComplete")));
            this.txtDescription.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtDescription.Properties.Mask.BeepOnError")));
            this.txtDescription.Properties.Mask.EditMask = resources.GetString("txtDescription.Properties.Mask.EditMask");
            this.txtDescription.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtDescription.Properties.Mask.IgnoreMaskBlank")));
            this.txtDescription.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtDescription.Properties.Mask.MaskType")));
            this.txtDescription.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtDescription.Properties.Mask.PlaceHolder")));
            this.txtDescription.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtDescription.Properties.Mask.SaveLiteral")));
            this.txtDescription.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtDescription.Properties.Mask.ShowPlaceHolders")));
            this.txtDescription.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtDescription.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtDescription.Properties.MaxLength = 40;
            this.txtDescription.Properties.NullValuePrompt = resources.GetString("txtDescription.Properties.NullValuePrompt");
            this.txtDescription.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtDescription.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // txtDesc2
            // 
            resources.ApplyResources(this.txtDesc2, "txtDesc2");
            this.txtDesc2.Name = "txtDesc2";
            this.txtDesc2.Properties.AccessibleDescription = resources.GetString("txtDesc2.Properties.AccessibleDescription");
            this.txtDesc2.Properties.AccessibleName = resources.GetString("txtDesc2.Properties.AccessibleName");
            this.txtDesc2.Properties.AutoHeight = ((bool)(resources.GetObject("txtDesc2.Properties.AutoHeight")));
            this.txtDesc2.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtDesc2.Properties.Mask.AutoComplete")));
            this.txtDesc2.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtDesc2.Properties.Mask.BeepOnError")));
            this.txtDesc2.Properties.Mask.EditMask = resources.GetString("txtDesc2.Properties.Mask.EditMask");
            this.txtDesc2.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtDesc2.Properties.Mask.IgnoreMaskBlank")));
            this.txtDesc2.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtDesc2.Properties.Mask.MaskType")));
            this.txtDesc2.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtDesc2.Properties.Mask.PlaceHolder")));
            this.txtDesc2.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtDesc2.Properties.Mask.SaveLiteral")));
            this.txtDesc2.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtDesc2.Properties.Mask.ShowPlaceHolders")));
            this.txtDesc2.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtDesc2.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtDesc2.Properties.MaxLength = 40;
            this.txtDesc2.Properties.NullValuePrompt = resources.GetString("txtDesc2.Properties.NullValuePrompt");
            this.txtDesc2.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtDesc2.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Name = "btnSave";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtProjNo
            // 
            resources.ApplyResources(this.txtProjNo, "txtProjNo");
            this.txtProjNo.Name = "txtProjNo";
            this.txtProjNo.Properties.AccessibleDescription = resources.GetString("txtProjNo.Properties.AccessibleDescription");
            this.txtProjNo.Properties.AccessibleName = resources.GetString("txtProjNo.Properties.AccessibleName");
            this.txtProjNo.Properties.AutoHeight = ((bool)(resources.GetObject("txtProjNo.Properties.AutoHeight")));
            this.txtProjNo.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtProjNo.Properties.Mask.AutoComplete")));
            this.txtProjNo.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtProjNo.Properties.Mask.BeepOnError")));
            this.txtProjNo.Properties.Mask.EditMask = resources.GetString("txtProjNo.Properties.Mask.EditMask");
            this.txtProjNo.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtProjNo.Properties.Mask.IgnoreMaskBlank")));
            this.txtProjNo.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtProjNo.Properties.Mask.MaskType")));
            this.txtProjNo.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtProjNo.Properties.Mask.PlaceHolder")));
            this.txtProjNo.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtProjNo.Properties.Mask.SaveLiteral")));
            this.txtProjNo.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtProjNo.Properties.Mask.ShowPlaceHolders")));
            this.txtProjNo.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtProjNo.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtProjNo.Properties.MaxLength = 10;
            this.txtProjNo.Properties.NullValuePrompt = resources.GetString("txtProjNo.Properties.NullValuePrompt");
            this.txtProjNo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtProjNo.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // chkActive
            // 
            resources.ApplyResources(this.chkActive, "chkActive");
            this.chkActive.Name = "chkActive";
            this.chkActive.Properties.AccessibleDescription = resources.GetString("chkActive.Properties.AccessibleDescription");
            this.chkActive.Properties.AccessibleName = resources.GetString("chkActive.Properties.AccessibleName");
            this.chkActive.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkActive.Properties.Appearance.BackColor")));
            this.chkActive.Properties.Appearance.BorderColor = ((System.Drawing.Color)(resources.GetObject("chkActive.Properties.Appearance.BorderColor")));
            this.chkActive.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("chkActive.Properties.Appearance.GradientMode")));
            this.chkActive.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("chkActive.Properties.Appearance.Image")));
            this.chkActive.Properties.Appearance.Options.UseBackColor = true;
            this.chkActive.Properties.Appearance.Options.UseBorderColor = true;
            this.chkActive.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("chkActive.Properties.AppearanceDisabled.BackColor")));
            this.chkActive.Properties.AppearanceDisabled.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("chkActive.Properties.AppearanceDisabled.GradientMode")));
            this.chkActive.Properties.AppearanceDisabled.Image = ((System.Drawing.Image)(resources.GetObject("chkActive.Properties.AppearanceDisabled.Image")));
            this.chkActive.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.chkActive.Properties.AutoHeight = ((bool)(resources.GetObject("chkActive.Properties.AutoHeight")));
            this.chkActive.Properties.Caption = resources.GetString("chkActive.Properties.Caption");
            this.chkActive.Properties.DisplayValueChecked = resources.GetString("chkActive.Properties.DisplayValueChecked");
            this.chkActive.Properties.DisplayValueGrayed = resources.GetString("chkActive.Properties.DisplayValueGrayed");
            this.chkActive.Properties.DisplayValueUnchecked = resources.GetString("chkActive.Properties.DisplayValueUnchecked");
            this.chkActive.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.chkActive.Properties.NullText = resources.GetString("chkActive.Properties.NullText");
            this.chkActive.Properties.ValueChecked = "T";
            this.chkActive.Properties.ValueGrayed = "F";
            this.chkActive.Properties.ValueUnchecked = "F";
            this.chkActive.CheckedChanged += new System.EventHandler(this.chkActive_CheckedChanged);
            // 
            // lblCode
            // 
            resources.ApplyResources(this.lblCode, "lblCode");
            this.lblCode.BackColor = System.Drawing.Color.Transparent;
            this.lblCode.Name = "lblCode";
            // 
            // pnlEditor
            // 
            resources.ApplyResources(this.pnlEditor, "pnlEditor");
            this.pnlEditor.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlEditor.Controls.Add(this.xtraTabControl1);
            this.pnlEditor.Controls.Add(this.label1);
            this.pnlEditor.Controls.Add(this.label2);
            this.pnlEditor.Controls.Add(this.lblCode);
            this.pnlEditor.Controls.Add(this.chkActive);
            this.pnlEditor.Controls.Add(this.txtProjNo);
            this.pnlEditor.Controls.Add(this.txtDesc2);
            this.pnlEditor.Controls.Add(this.txtDescription);
            this.pnlEditor.Controls.Add(this.chkAllSubActive);
            this.pnlEditor.Name = "pnlEditor";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.btnSave);
            this.panelControl1.Controls.Add(this.btnCancel);
            this.panelControl1.Name = "panelControl1";
            // 
            // DialogProjectMaint
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.pnlEditor);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogProjectMaint";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.DialogProjectMaint_Closing);
            this.Load += new System.EventHandler(this.DialogProjectMaint_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chkAllSubActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesc2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProjNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlEditor)).EndInit();
            this.pnlEditor.ResumeLayout(false);
            this.pnlEditor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// Pushes the editor values into the row first, so validation and Save see what the
			// user typed.
			this.EndCurrentEdit();
			if (!Save())
			{
				// btnSave's DialogResult is OK, which would close the form; resetting it to None
				// keeps the dialog open after a failed save.
				this.DialogResult = DialogResult.None;
			}		
		}

		private void chkActive_CheckedChanged(object sender, System.EventArgs e)
		{
			// Sub-active is the inverse of active. Ticking active enables the box and clears it.
			// Unticking active disables the box but ticks it, so Save then also deactivates every
			// descendant.
			chkAllSubActive.Enabled = chkActive.Checked;
            chkAllSubActive.Checked = !chkActive.Checked;
		}

		#region Local Function
		private void DialogProjectMaint_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{			
            // Commits pending edits so the row's Current version matches the editors before it is
            // compared.
            this.EndCurrentEdit();

            String confirmMsg = Localizer.GetString(CYDETORStringId.MsgCancelChanges);

            if (myReportType == ProjectType.Project)
            {
                // For a new row, the prompt appears only if the code or either description is
                // non-empty, so an untouched new row closes silently.
                if (myAcc.Row.RowState == System.Data.DataRowState.Added)
                {
                    if ((myAcc.Row[myAcc.Command.ProjectCode].ToString().Length != 0) ||
                        (myAcc.Row["Description"].ToString().Length != 0) ||
                        (myAcc.Row["Desc2"].ToString().Length != 0))
                    {
                        // A false answer from ShowConfirmMessage cancels the close, and the dialog
                        // stays open.
                        if (!AppMessage.ShowConfirmMessage(confirmMsg))
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                }
                else if ((myAcc.Row.RowState == System.Data.DataRowState.Modified)
                    || (myAcc.Row.RowState == System.Data.DataRowState.Unchanged))
                {
                    if (myAcc.Row["Description", System.Data.DataRowVersion.Original].ToString() != myAcc.Row["Description", System.Data.DataRowVersion.Current].ToString() ||
                       myAcc.Row["Desc2", System.Data.DataRowVersion.Original].ToString() != myAcc.Row["Desc2", System.Data.DataRowVersion.Current].ToString())
                    {
                        if (!AppMessage.ShowConfirmMessage(confirmMsg))
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                }
            }
            else
            {
                // Same checks as the project branch, run against the department row and its code
                // column.
                if (myAcc2.Row.RowState == System.Data.DataRowState.Added)
                {
                    if ((myAcc2.Row[myAcc2.Command.ProjectCode].ToString().Length != 0) ||
                        (myAcc2.Row["Description"].ToString().Length != 0) ||
                        (myAcc2.Row["Desc2"].ToString().Length != 0))
                    {
                        if (!AppMessage.ShowConfirmMessage(confirmMsg))
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                }
                else if ((myAcc2.Row.RowState == System.Data.DataRowState.Modified)
                    || (myAcc2.Row.RowState == System.Data.DataRowState.Unchanged))
                {
                    if (myAcc2.Row["Description", System.Data.DataRowVersion.Original].ToString() != myAcc2.Row["Description", System.Data.DataRowVersion.Current].ToString() ||
                       myAcc2.Row["Desc2", System.Data.DataRowVersion.Original].ToString() != myAcc2.Row["Desc2", System.Data.DataRowVersion.Current].ToString())
                    {
                        if (!AppMessage.ShowConfirmMessage(confirmMsg))
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                }
            }
		}
		
		
		private void DialogProjectMaint_Load(object sender, System.EventArgs e)
		{

		}
		
		/// <summary>
		/// txtProjNo's BindingManager is the CurrencyManager for dtMain that all four bound editors
		/// share, so this one call commits every field.
		/// </summary>
		private void EndCurrentEdit()
		{
			txtProjNo.BindingManager.EndCurrentEdit();
		}

        private bool Save()
        {
            int checkResult;
            try
            {
                // A non-zero result is passed to ExecuteMessage, which shows its message, and Save
                // returns false without saving anything.
                checkResult = this.CheckEntry();
                txtProjNo.Text = txtProjNo.Text.Trim();
                if (checkResult == 0)
                {
                    if (myReportType == ProjectType.Project)
                    {
                        // Descendants are updated and saved before the entity itself. The code and
                        // active value are read from the entity, which holds the committed edit.
                        if (chkAllSubActive.Checked)
                        {
                            string code = myAcc.ProjNo.ToString();
                            string active = myAcc.IsActive.ToString().Trim();
                            AutoSetChildActive(code, active);
                        }
                        myAcc.Save();
                    }
                    else
                    {
                        if (chkAllSubActive.Checked)
                        {
                            string code = myAcc2.DeptNo.ToString();
                            string active = myAcc2.IsActive.ToString().Trim();
                            AutoSetChildActive(code, active);
                        }
                        myAcc2.Save();
                    }
                }
                else
                {
                    ExecuteMessage(checkResult);
                    return false;
                }
                return true;
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Recursively gives every descendant of code the active value. Each level reloads the
        /// browse table and selects the rows whose parent column equals code, with quotes escaped
        /// by ToSingleQuoteString. It recurses into each child before saving that child. For
        /// example, with A over B over C, the call for A selects B and recurses; the call for B
        /// selects C and recurses; C has no children. So C is saved first, then B.
        /// </summary>
        private void AutoSetChildActive(string code, string active)
        {
            DataRow[] dtrList;
            String search;
            if (myReportType == ProjectType.Project)
            {
                search = String.Format("{0} = '{1}'", myAcc.Command.ProjectParentCode, StringHelper.ToSingleQuoteString(code));
                dtrList = myAcc.Command.LoadBrowseTable().Select(search);
            }
            else
            {
                search = String.Format("{0} = '{1}'", myAcc2.Command.ProjectParentCode, StringHelper.ToSingleQuoteString(code));
                dtrList = myAcc2.Command.LoadBrowseTable().Select(search);
            }

            // A code with no children ends this branch of the recursion.
            if (dtrList.Length == 0) return;

            foreach (DataRow dtrSelected in dtrList)
            {
                if (myReportType == ProjectType.Project)
                {
                    AutoSetChildActive(dtrSelected[myAcc.Command.ProjectCode].ToString(), active);
                    ProjectEntity project = myAcc.Command.GetProject(dtrSelected[myAcc.Command.ProjectCode].ToString());
                    // The text active value is converted to the boolean that the entity property
                    // takes.
                    project.IsActive = CYDETOR.Data.Convert.TextToBoolean(active);
                    myAcc.Command.SaveProject(project);
                }
                else
                {
                    AutoSetChildActive(dtrSelected[myAcc2.Command.ProjectCode].ToString(), active);
                    DepartmentEntity project = myAcc2.Command.GetDepartment(dtrSelected[myAcc2.Command.ProjectCode].ToString());
                    project.IsActive = CYDETOR.Data.Convert.TextToBoolean(active);
                    myAcc2.Command.SaveDepartment(project);
                }
            }
        }

        /// <returns>
        ///		0 -- All data validated
        ///		1 -- Entry is still empty
        ///     2 -- Account already exist
        ///     3 -- Active status invalid
        /// </returns>
        private int CheckEntry()
        {
            // Whitespace alone counts as empty and gives result 1.
            if (txtProjNo.Text.Trim() == "") return (1);
            // NoRepeat is false either when a duplicate exists or when the code editor is
            // disabled. The Enabled check here ignores the disabled case, so only a new row whose
            // code is already taken returns 2.
            if (!this.NoRepeat())
            {
                if (txtProjNo.Enabled) return (2);
            }
			
            if (!this.ValidActive()) return (3);
            return (0);
        }

        /// <summary>
        /// Codes 1 and 2 also focus and select the code editor so it can be corrected; code 3 only
        /// shows the message, and any other value does nothing.
        /// </summary>
        private void ExecuteMessage(int index)
        {
            switch (index)
            {
                case 1:
                    AppMessage.ShowInformationMessage(Localizer.GetString(GeneralMaintStringId.ErrorEmptyProjectMaintCode));
                    txtProjNo.Focus();
                    txtProjNo.SelectAll();
                    break;
                case 2:
                    AppMessage.ShowInformationMessage(Localizer.GetString(GeneralMaintStringId.ErrorDuplicateProjectMaintCode));
                    txtProjNo.Focus();
                    txtProjNo.SelectAll();
                    break;
                case 3:
                    String message = "";
                    if (myReportType == ProjectType.Project)
                    {
                        // The message is formatted with the command's DisplayName, so it names
                        // whichever kind of record is being edited.
                        message = Localizer.GetString(GeneralMaintStringId.ProjectMaint_InvalidActiveStatus,
                            myAcc.Command.DisplayName);
                    }
                    else
                    {
                        message = Localizer.GetString(GeneralMaintStringId.ProjectMaint_InvalidActiveStatus,
                            myAcc2.Command.DisplayName);
                    }

                    AppMessage.ShowInformationMessage(message);

                    break;
            }
        }
		
		private bool ValidActive()
		{
            DataRow dtrParent = null;
            DataRow dtrCurrent = null;
            if (myReportType == ProjectType.Project)
            {
                // dtMain holds only the edited row, so the parent is read from the database.
                dtrParent = myDBSetting.GetFirstDataRow(string.Format("SELECT IsActive FROM {0} WHERE {1}=?", myAcc.Command.ProjectTableName, myAcc.Command.ProjectCode), myAcc.ParentProjNo.ToString());
                dtrCurrent = myAcc.Row;
            }
            else
            {
                dtrParent = myDBSetting.GetFirstDataRow(string.Format("SELECT IsActive FROM {0} WHERE {1}=?", myAcc2.Command.ProjectTableName, myAcc2.Command.ProjectCode), myAcc2.ParentDeptNo.ToString());
                dtrCurrent = myAcc2.Row;
            }
			
			// A missing parent row, for example when no parent is set or the parent code is not
			// found, passes the check.
			if (dtrParent != null)
			{
				// Fails only when the parent is inactive and this row is active. For example,
				// parent "F" with current "T" returns false, while an inactive child under an
				// active parent is allowed.
				if ( !CYDETOR.Data.Convert.TextToBoolean(dtrParent["IsActive"]) &&
					 CYDETOR.Data.Convert.TextToBoolean(dtrCurrent["IsActive"]))
					return false;
				
			}
			return true;
		}
		
		private bool NoRepeat()
		{
            if (myReportType == ProjectType.Project)
            {
                // True only when no row repeats the code and the editor is enabled, so for an
                // existing row this is always false; CheckEntry accounts for that.
                return ((myAcc.Command.GetRepeatCount(txtProjNo.Text) == 0) && (txtProjNo.Enabled));
            }
            else
            {
                return ((myAcc2.Command.GetRepeatCount(txtProjNo.Text) == 0) && (txtProjNo.Enabled));
            }
		}
		#endregion
	}
}

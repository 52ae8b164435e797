/*
 * A dialog that edits one member type record held by a MemberTypeEntity. The constructor builds
 * the controls, stores the entity, binds the three editors to the entity's table and adds
 * user-defined-field tabs. It then applies control setup from the database settings and picks the
 * title from the row state. On OK it commits the pending edit, rejects a blank member type and
 * calls the entity's Save. Any failure sets DialogResult back to None so the dialog stays open.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.UDF;

namespace CYDETOR.TelroNex.GeneralMaint.MemberTypeMaintenance
{
    /// <summary>
    /// Member Type Maintenance Dialog Class
    /// </summary>
    public class DialogMemberTypeMaintenance : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The record being edited; its table is the data source for every binding, and its Command
        /// supplies the database settings and display name.
        /// </summary>
        private MemberTypeEntity myMemberTypeEntity;
        #region Windows Generated Code
        //=====================================================================
        // Declaration
        //=====================================================================
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.ComboBoxEdit cbLevel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.PanelControl panel2;
        private DevExpress.XtraEditors.SimpleButton myCancelButton;
        private DevExpress.XtraEditors.SimpleButton myOKButton;
        private DevExpress.XtraEditors.TextEdit textEditDescription;
        private DevExpress.XtraEditors.TextEdit textEditMemberType;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;

        #endregion

        #region ******** Construction Functions ********
        //=====================================================================
        // Construction Functions
        //=====================================================================
        /// <summary> Constructor </summary>
        public DialogMemberTypeMaintenance(MemberTypeEntity entity)
        {
            // Controls must exist before bindings are attached, and the entity must be stored
            // before BindingData and InitFormControls run, since both read it.
            InitializeComponent();
            this.AfterInitializeComponent();
            this.Icon = Application.Icon;
            myMemberTypeEntity = entity;
            BindingData();
            InitFormControls();
            // An Added row has never been saved, so it gets the new-record title; any other state
            // gets the edit title.
            if (entity.Row.RowState == DataRowState.Added)
                this.Text = Localizer.GetString(GeneralMaintStringId.NewMemberType);
            else
                this.Text = Localizer.GetString(GeneralMaintStringId.EditMemberType);

        }
        #endregion
        #region Private Method
        private void InitFormControls()
        {
            // Runs control setup over every control on this form, using the entity's database
            // settings.
            FormControlUtil formControlUtil = new FormControlUtil(myMemberTypeEntity.Command.DBSetting);
            formControlUtil.InitControls(this);
        }
        #endregion
        #region ******** Public Property ********
        //=====================================================================
        // Public Property
        //=====================================================================
        #region Member Public Property
        public object MemberType
        {
            // These properties read and write the bound editors directly, so a value can differ
            // from the row until the binding commits.
            get { return this.textEditMemberType.EditValue; }
            set { this.textEditMemberType.EditValue = value; }
        }

        public object Description
        {
            get { return this.textEditDescription.EditValue; }
            set { this.textEditDescription.EditValue = value; }
        }

        public object Level
        {
            get { return this.cbLevel.EditValue; }
            set { this.cbLevel.EditValue = value; }
        }

        #endregion

        #endregion

        #region ******** Event ********
        //=====================================================================
        // Event Handler
        //=====================================================================
        private void myOKButton_Click(object sender, System.EventArgs e)
        {
            // Pushes the typed values into the data row first, so the check below and Save see
            // what the user entered rather than the last committed value.
            EndCurrentEdit();
            // Null, empty and whitespace-only values are all rejected; for example "   " trims to
            // "" and fails.
            if (MemberType == null || MemberType.ToString().Trim() == string.Empty)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(GeneralMaintStringId.ErrorEmptyMemberType));
                // The OK button carries DialogResult.OK, which would close the form after this
                // handler; None keeps it open for correction.
                DialogResult = DialogResult.None;
                this.textEditMemberType.Focus();
                return;
            }

            // Save has already shown its error, so the dialog only needs to stay open here.
            if (!Save())
                DialogResult = DialogResult.None;
        }
        #endregion

        #region Private Method
        //=====================================================================
        // Private Method
        //=====================================================================
        private void DialogMemberTypeMaintenance_Activated(object sender, System.EventArgs e)
        {
            // Focus returns to the key field on every activation, not only the first.
            this.textEditMemberType.Focus();
        }

        private bool Save()
        {
            try
            {
                // Only the two exception types below are caught; any other exception propagates to
                // the caller of the click handler.
                myMemberTypeEntity.Save();
            }
            catch (PrimaryKeyException)
            {
                // The duplicate-key message is built from the command's display name and the
                // member type the user typed.
                AppMessage.ShowErrorMessage(Localizer.GetString(BaseStringId.ErrorDuplicateMasterData, myMemberTypeEntity.Command.DisplayName, MemberType));
                return false;
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return false;
            }
            return true;
        }

        private void EndCurrentEdit()
        {
            // All three editors bind to the same table in the same binding context, so they share
            // one binding manager; ending the edit here commits the whole current row.
            this.textEditMemberType.BindingManager.EndCurrentEdit();
        }

        #endregion

        #region ******** Binding ********
        //=====================================================================
        // Binding
        //=====================================================================
        private void BindingData()
        {
            // Each editor's bindings are cleared first, because adding a second binding for
            // EditValue on the same control throws.
            DataTable table = myMemberTypeEntity.MemberTypeTable;
            this.textEditMemberType.DataBindings.Clear();
            this.textEditMemberType.DataBindings.Add(new Binding("EditValue", table, "MemberType"));

            this.textEditDescription.DataBindings.Clear();
            this.textEditDescription.DataBindings.Add(new Binding("EditValue", table, "Description"));

            this.cbLevel.DataBindings.Clear();
            this.cbLevel.DataBindings.Add(new Binding("EditValue", table, "Level"));

            UDFUtil udfUtil = new UDFUtil(myMemberTypeEntity.Command.DBSetting);
            // Adds tabs for user-defined fields keyed by "MemberType". When none exist, the empty
            // tab control is hidden and the form shrinks by its height.
            udfUtil.SetupTabControl(this.xtraTabControl1, "MemberType", table);
            if (this.xtraTabControl1.TabPages.Count == 0)
            {
                this.xtraTabControl1.Visible = false;
                this.Height -= this.xtraTabControl1.Height;
            }
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not during
            // finalization.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogMemberTypeMaintenance));
            this.cbLevel = new DevExpress.XtraEditors.ComboBoxEdit();
            this.textEditDescription = new DevExpress.XtraEditors.TextEdit();
            this.textEditMemberType = new DevExpress.XtraEditors.TextEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new DevExpress.XtraEditors.PanelControl();
            this.myOKButton = new DevExpress.XtraEditors.SimpleButton();
            this.myCancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            ((System.ComponentModel.ISupportInitialize)(this.cbLevel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMemberType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // cbLevel
            // 
            resources.ApplyResources(this.cbLevel, "cbLevel");
            this.cbLevel.Name = "cbLevel";
            this.cbLevel.Properties.AccessibleDescription = resources.GetString("cbLevel.Properties.AccessibleDescription");
            this.cbLevel.Properties.AccessibleName = resources.GetString("cbLevel.Properties.AccessibleName");
            this.cbLevel.Properties.AutoHeight = ((bool)(resources.GetObject("cbLevel.Properties.AutoHeight")));
            this.cbLevel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbLevel.Properties.Buttons"))))});
            this.cbLevel.Properties.Items.AddRange(new object[] {
            resources.GetString("cbLevel.Properties.Items"),
            resources.GetString("cbLevel.Properties.Items1"),
            resources.GetString("cbLevel.Properties.Items2")});
            this.cbLevel.Properties.NullValuePrompt = resources.GetString("cbLevel.Properties.NullValuePrompt");
            this.cbLevel.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbLevel.Properties.NullValuePromptShowForEmptyValue")));
            this.cbLevel.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // textEditDescription
            // 
            resources.ApplyResources(this.textEditDescription, "textEditDescription");
            this.textEditDescription.Name = "textEditDescription";
            this.textEditDescription.Properties.AccessibleDescription = resources.GetString("textEditDescription.Properties.AccessibleDescription");
            this.textEditDescription.Properties.AccessibleName = resources.GetString("textEditDescription.Properties.AccessibleName");
            this.textEditDescription.Properties.AutoHeight = ((bool)(resources.GetObject("textEditDescription.Properties.AutoHeight")));
            this.textEditDescription.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEditDescription.Properties.Mask.AutoComplete")));
            this.textEditDescription.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEditDescription.Properties.Mask.BeepOnError")));
            this.textEditDescription.Properties.Mask.EditMask = resources.GetString("textEditDescription.Properties.Mask.EditMask");
            this.textEditDescription.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEditDescription.Properties.Mask.IgnoreMaskBlank")));
            this.textEditDescription.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditDescription.Properties.Mask.MaskType")));
            this.textEditDescription.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEditDescription.Properties.Mask.PlaceHolder")));
            this.textEditDescription.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEditDescription.Properties.Mask.SaveLiteral")));
            this.textEditDescription.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEditDescription.Properties.Mask.ShowPlaceHolders")));
            this.textEditDescription.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEditDescription.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textEditDescription.Properties.MaxLength = 80;
            this.textEditDescription.Properties.NullValuePrompt = resources.GetString("textEditDescription.Properties.NullValuePrompt");
            this.textEditDescription.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEditDescription.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // textEditMemberType
            // 
            resources.ApplyResources(this.textEditMemberType, "textEditMemberType");
            this.textEditMemberType.Name = "textEditMemberType";
            this.textEditMemberType.Properties.AccessibleDescription = resources.GetString("textEditMemberType.Properties.AccessibleDescription");
            this.textEditMemberType.Properties.AccessibleName = resources.GetString("textEditMemberType.Properties.AccessibleName");
            this.textEditMemberType.Properties.AutoHeight = ((bool)(resources.GetObject("textEditMemberType.Properties.AutoHeight")));
            this.textEditMemberType.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEditMemberType.Properties.Mask.AutoComplete")));
            this.textEditMemberType.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEditMemberType.Properties.Mask.BeepOnError")));
            this.textEditMemberType.Properties.Mask.EditMask = resources.GetString("textEditMemberType.Properties.Mask.EditMask");
            this.textEditMemberType.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEditMemberType.Properties.Mask.IgnoreMaskBlank")));
            this.textEditMemberType.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditMemberType.Properties.Mask.MaskType")));
            this.textEditMemberType.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEditMemberType.Properties.Mask.PlaceHolder")));
            this.textEditMemberType.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEditMemberType.Properties.Mask.SaveLiteral")));
            this.textEditMemberType.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEditMemberType.Properties.Mask.ShowPlaceHolders")));
            this.textEditMemberType.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEditMemberType.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textEditMemberType.Properties.MaxLength = 20;
            this.textEditMemberType.Properties.NullValuePrompt = resources.GetString("textEditMemberType.Properties.NullValuePrompt");
            this.textEditMemberType.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEditMemberType.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel2.Controls.Add(this.myOKButton);
            this.panel2.Controls.Add(this.myCancelButton);
            this.panel2.Name = "panel2";
            // 
            // myOKButton
            // 
            resources.ApplyResources(this.myOKButton, "myOKButton");
            this.myOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.myOKButton.Name = "myOKButton";
            this.myOKButton.Click += new System.EventHandler(this.myOKButton_Click);
            // 
            // myCancelButton
            // 
            resources.ApplyResources(this.myCancelButton, "myCancelButton");
            this.myCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.myCancelButton.Name = "myCancelButton";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            // 
            // DialogMemberTypeMaintenance
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.myCancelButton;
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.cbLevel);
            this.Controls.Add(this.textEditDescription);
            this.Controls.Add(this.textEditMemberType);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogMemberTypeMaintenance";
            this.Activated += new System.EventHandler(this.DialogMemberTypeMaintenance_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.cbLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMemberType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}

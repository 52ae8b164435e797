/*
 * Dialog that asks for a budget name, either for a new budget or, through the second constructor,
 * to rename an existing one. OK checks that the trimmed name is not empty and not already a key in
 * the passed name table, then stores it in BudgetName and closes. On a failed check it shows a
 * message, selects the text and sets DialogResult to None so the modal form stays open.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Localization;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.GL.Budget
{
    [SingleInstanceThreadForm]
    public class FormBudgetEntry : XtraForm
    {
        public enum ModifyAction
        {
            New,
            Edit
        };

        private IContainer components = null;
        private Label label1;
        private TextEdit txtBudgetName;
        private Label label2;
        private SimpleButton sBtnOK;
        private PanelControl panel1;
        private SimpleButton sBtnCancel;

        private DataTable myDtblBudgetName;
        private string myBudgetName;
        private int keyDownCount = 0;
        /// <summary>
        /// Left at its default, New, unless the renaming constructor sets Edit.
        /// </summary>
        private ModifyAction myAction;

        public FormBudgetEntry(DataTable DtblBudgetName)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            myDtblBudgetName = DtblBudgetName;
        }

        public FormBudgetEntry(DataTable DtblBudgetName, string budgetName)
            : this(DtblBudgetName)
        {
            myAction = ModifyAction.Edit;
            txtBudgetName.Text = budgetName;
            // The panel is hidden when renaming.
            panel1.Visible = false;
            this.Text = "Change Budget Name";
        }

        public ModifyAction Action
        {
            get { return myAction; }
        }

        public string BudgetName
        {
            get { return myBudgetName; }
        }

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormBudgetEntry));
            this.label1 = new Label();
            this.txtBudgetName = new TextEdit();
            this.label2 = new Label();
            this.sBtnOK = new SimpleButton();
            this.panel1 = new PanelControl();
            this.sBtnCancel = new SimpleButton();
            ((ISupportInitialize)(this.txtBudgetName.Properties)).BeginInit();
            ((ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtBudgetName
            // 
            resources.ApplyResources(this.txtBudgetName, "txtBudgetName");
            this.txtBudgetName.Name = "txtBudgetName";
            this.txtBudgetName.Properties.AccessibleDescription = resources.GetString("txtBudgetName.Properties.AccessibleDescription");
            this.txtBudgetName.Properties.AccessibleName = resources.GetString("txtBudgetName.Properties.AccessibleName");
            this.txtBudgetName.Properties.AutoHeight = ((bool)(resources.GetObject("txtBudgetName.Properties.AutoHeight")));
            this.txtBudgetName.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtBudgetName.Properties.Mask.AutoComplete")));
            this.txtBudgetName.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtBudgetName.Properties.Mask.BeepOnError")));
            this.txtBudgetName.Properties.Mask.EditMask = resources.GetString("txtBudgetName.Properties.Mask.EditMask");
            this.txtBudgetName.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtBudgetName.Properties.Mask.IgnoreMaskBlank")));
            this.txtBudgetName.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtBudgetName.Properties.Mask.MaskType")));
            this.txtBudgetName.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtBudgetName.Properties.Mask.PlaceHolder")));
            this.txtBudgetName.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtBudgetName.Properties.Mask.SaveLiteral")));
            this.txtBudgetName.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtBudgetName.Properties.Mask.ShowPlaceHolders")));
            this.txtBudgetName.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtBudgetName.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtBudgetName.Properties.MaxLength = 20;
            this.txtBudgetName.Properties.NullValuePrompt = resources.GetString("txtBudgetName.Properties.NullValuePrompt");
            this.txtBudgetName.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtBudgetName.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = Color.Transparent;
            this.label2.ForeColor = Color.FromArgb(56, 115, 250);
            this.label2.Name = "label2";
            // 
            // sBtnOK
            // 
            resources.ApplyResources(this.sBtnOK, "sBtnOK");
            this.sBtnOK.DialogResult = DialogResult.OK;
            this.sBtnOK.Name = "sBtnOK";
            this.sBtnOK.Click += new EventHandler(this.sBtnOK_Click);
            this.sBtnOK.KeyUp += new KeyEventHandler(this.sBtnOK_KeyUp);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Appearance.BackColor = ((Color)(resources.GetObject("panel1.Appearance.BackColor")));
            this.panel1.Appearance.BackColor2 = ((Color)(resources.GetObject("panel1.Appearance.BackColor2")));
            this.panel1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("panel1.Appearance.GradientMode")));
            this.panel1.Appearance.Image = ((Image)(resources.GetObject("panel1.Appearance.Image")));
            this.panel1.Appearance.Options.UseBackColor = true;
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.label2);
            this.panel1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panel1.Name = "panel1";
            // 
            // sBtnCancel
            // 
            resources.ApplyResources(this.sBtnCancel, "sBtnCancel");
            this.sBtnCancel.DialogResult = DialogResult.Cancel;
            this.sBtnCancel.Name = "sBtnCancel";
            // 
            // FormBudgetEntry
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.sBtnCancel);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.sBtnOK);
            this.Controls.Add(this.txtBudgetName);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormBudgetEntry";
            this.Load += new EventHandler(this.FormNewBudget_Load);
            ((ISupportInitialize)(this.txtBudgetName.Properties)).EndInit();
            ((ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void sBtnOK_Click(object sender, EventArgs e)
        {
            // Makes BudgetName the key when the table has none, so Rows.Contains can look names
            // up.
            if (myDtblBudgetName.PrimaryKey.Length == 0)
            {
                myDtblBudgetName.PrimaryKey = new DataColumn[] { myDtblBudgetName.Columns["BudgetName"] };
            }

            if (txtBudgetName.Text.Trim().Equals(""))
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(BudgetStringId.ErrorMessage_ProvideBudgetName));
                SelectBudgetNameText();
                return;
            }

            // The lookup uses the trimmed text, as stored, and follows the table's
            // CaseSensitive setting.
            if (myDtblBudgetName.Rows.Contains(txtBudgetName.Text.Trim()))
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(BudgetStringId.ErrorMessage_BudgetNameExist));
                SelectBudgetNameText();
                return;
            }

            myBudgetName = txtBudgetName.Text.Trim();
            this.Close();
        }

        private void SelectBudgetNameText()
        {
            txtBudgetName.SelectionStart = 0;
            txtBudgetName.SelectionLength = txtBudgetName.Text.Length;
            txtBudgetName.Focus();
            // Cancels the OK result set by the button so the dialog does not close after a failed
            // check.
            this.DialogResult = DialogResult.None;
        }

        private void sBtnOK_KeyUp(object sender, KeyEventArgs e)
        {
            // Key value 13 is Enter, and every second Enter release on the button runs the OK
            // logic and restarts the count.
            if (e.KeyValue.ToString() == "13")
            {
                keyDownCount++;
                if (keyDownCount == 2)
                {
                    sBtnOK_Click(null, null);
                    keyDownCount = 0;
                }
            }
        }

        private void FormNewBudget_Load(object sender, EventArgs e)
        {
            this.Icon = CYDETOR.TelroNex.Application.Icon;
            // Puts the caret after any preset name.
            txtBudgetName.SelectionStart = txtBudgetName.Text.Length;
        }
    }
}

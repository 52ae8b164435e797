/*
 * Collects document numbers and number formats for two journal entries: a forward entry and its
 * reverse, labelled either for GST delivery orders or for GST payments. The caller sets the
 * numbers and dates through the properties, shows the dialog, and reads the entered values back
 * after OK. While the dialog is open, the caption previews the next number each chosen format
 * would produce for any box that holds "<<New>>". When generateForward is false, the forward
 * format cannot be changed, and the forward number is neither required nor previewed.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Document;

using CYDETOR.TelroNex.XtraUtils;

using CYDETOR.Localization;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.GSTProcessor
{
    public class FormSetGSTJEDoc : DevExpress.XtraEditors.XtraForm
    {
        private CYDETOR.Data.DBSetting myDBSetting;

        private string myJEDocNo = string.Empty;
        private string myDocNoFormat = string.Empty;
        private DateTime myJEDate;
        private string myReverseJEDocNo = string.Empty;
        private string myReverseDocNoFormat = string.Empty;
        private DateTime myReverseJEDate;
        private bool myIsGSTDO;
        private bool myGenerateForward;

        public DateTime JEDate
        {
            get { return myJEDate; }
            // Only the date part is stored, so any time of day passed in is dropped.
            set { myJEDate = value.Date; }
        }
        public string JEDocNo
        {
            get { return myJEDocNo; }
            set { myJEDocNo = value; }
        }
        /// <summary>
        /// Stays empty until okButton_Click passes validation; the same applies to
        /// ReverseDocNoFormat.
        /// </summary>
        public string DocNoFormat
        {
            get { return myDocNoFormat; }
        }

        public DateTime ReverseJEDate
        {
            get { return myReverseJEDate; }
            set { myReverseJEDate = value.Date; }
        }
        public string ReverseJEDocNo
        {
            get { return myReverseJEDocNo; }
            set { myReverseJEDocNo = value; }
        }
        public string ReverseDocNoFormat
        {
            get { return myReverseDocNoFormat; }
        }

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// isGSTDO only picks the two label texts here, and it later picks the caption codes in
        /// SetWindowCaption.
        /// </summary>
        public FormSetGSTJEDoc(CYDETOR.Data.DBSetting dbSetting, bool isGSTDO, bool generateForward)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
            myIsGSTDO = isGSTDO;
            myGenerateForward = generateForward;
            this.Icon = CYDETOR.TelroNex.Application.Icon;

            if (myIsGSTDO)
            {
                label1.Text = Localizer.GetString(FormSetGSTJEDocStringId.GeneratedGSTDO);
                label2.Text = Localizer.GetString(FormSetGSTJEDocStringId.GeneratedReverseGSTDO);
            }
            else
            {
                label1.Text = Localizer.GetString(FormSetGSTJEDocStringId.GeneratedGSTPayment);
                label2.Text = Localizer.GetString(FormSetGSTJEDocStringId.GeneratedReverseGSTPayment);
            }
        }

      
        /// <summary>
        /// Load runs on first show, so JEDocNo and ReverseJEDocNo must be set before the dialog is
        /// shown or the boxes start empty.
        /// </summary>
        private void FormSetGSTJEDoc_Load(object sender, EventArgs e)
        {
			textEditDocNo1.Text = myJEDocNo;
			textEditDocNo2.Text = myReverseJEDocNo;

            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalEntryDocNoFormatLookupEditBuilder.BuildLookupEdit(this.lookUpEditDocNoFormat1.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalEntryDocNoFormatLookupEditBuilder.BuildLookupEdit(this.lookUpEditDocNoFormat2.Properties, myDBSetting);

            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
            // Only the forward format lookup is disabled; the forward number box stays editable.
            this.lookUpEditDocNoFormat1.Enabled = myGenerateForward;
            SetWindowCaption();
        }

        /// <summary>
        /// The preview depends on the selected format, so any change rebuilds the caption.
        /// </summary>
        private void lookUpEditDocNoFormat1_EditValueChanged(object sender, EventArgs e)
        {
            SetWindowCaption();
        }

        private void lookUpEditDocNoFormat2_EditValueChanged(object sender, EventArgs e)
        {
            SetWindowCaption();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // okButton already carries DialogResult.OK from the designer, so each failed check
            // resets it to None to keep the dialog open.
            if (myGenerateForward && textEditDocNo1.Visible && textEditDocNo1.Text.Length == 0)
            {
                CYDETOR.Application.AppMessage.ShowMessage(this, Localizer.GetString(GSTProcessorString.ShowMsg_EnterDocumentNo));
                textEditDocNo1.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }

            if (textEditDocNo2.Visible && textEditDocNo2.Text.Length == 0)
            {
                CYDETOR.Application.AppMessage.ShowMessage(this, Localizer.GetString(GSTProcessorString.ShowMsg_EnterDocumentNo));
                textEditDocNo2.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }

            // Values are copied only after both checks pass, so a cancelled dialog leaves the
            // properties as they were. The formats are taken from the lookups' display text.
            myJEDocNo = textEditDocNo1.Text;
            myDocNoFormat = lookUpEditDocNoFormat1.Text;
            myReverseJEDocNo = textEditDocNo2.Text;
            myReverseDocNoFormat = lookUpEditDocNoFormat2.Text;
        }

        private void SetWindowCaption()
        {
            string captionStr = string.Empty;

            // The comparison ignores case, so "<<new>>" also triggers the preview.
            if (string.Compare(textEditDocNo1.Text, "<<New>>", true) == 0 && myGenerateForward) // Generated
            {
                if(myIsGSTDO)
                    captionStr = Localizer.GetString(GSTProcessorString.Code_GSTDO);
                else
                    captionStr = Localizer.GetString(GSTProcessorString.Code_GSTPayment);

                Document.Document docutil = Document.Document.CreateDocument(myDBSetting);

                // Asks for the "JE" number the selected forward format would give on myJEDate, for
                // display only.
                string docNo = docutil.GetDocumentNo("JE", lookUpEditDocNoFormat1.Text, myJEDate);
                captionStr = Localizer.GetString(GSTProcessorString.Code_NextPossibleNo, captionStr, docNo) + " ";
            }
            if (string.Compare(textEditDocNo2.Text, "<<New>>", true) == 0) // Generated
            {
                if(myIsGSTDO)
                    captionStr += Localizer.GetString(GSTProcessorString.Code_ReverseGSTDO);
                else
                    captionStr += Localizer.GetString(GSTProcessorString.Code_ReverseGSTPayment);
                Document.Document docutil = Document.Document.CreateDocument(myDBSetting);

                string docNo = docutil.GetDocumentNo("JE", lookUpEditDocNoFormat2.Text, myReverseJEDate);
                // The whole caption built so far is passed in as the first argument, so when both
                // boxes hold "<<New>>" the forward preview, plus its trailing space, is nested
                // inside the reverse one. When neither box matches, the caption ends up empty.
                captionStr = Localizer.GetString(GSTProcessorString.Code_NextPossibleNo, captionStr, docNo);
            }

            this.Text = captionStr;
        }

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both number boxes accept at most 20 characters. Enter triggers okButton and Escape
        /// triggers cancelButton. Each format lookup's EditValueChanged is wired to refresh the
        /// caption.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSetGSTJEDoc));
            this.textEditDocNo2 = new DevExpress.XtraEditors.TextEdit();
            this.lookUpEditDocNoFormat2 = new DevExpress.XtraEditors.LookUpEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.textEditDocNo1 = new DevExpress.XtraEditors.TextEdit();
            this.lookUpEditDocNoFormat1 = new DevExpress.XtraEditors.LookUpEdit();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDocNo2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDocNoFormat2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDocNo1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDocNoFormat1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // textEditDocNo2
            // 
            resources.ApplyResources(this.textEditDocNo2, "textEditDocNo2");
            this.textEditDocNo2.Name = "textEditDocNo2";
            this.textEditDocNo2.Properties.MaxLength = 20;
            // 
            // lookUpEditDocNoFormat2
            // 
            resources.ApplyResources(this.lookUpEditDocNoFormat2, "lookUpEditDocNoFormat2");
            this.lookUpEditDocNoFormat2.Name = "lookUpEditDocNoFormat2";
            this.lookUpEditDocNoFormat2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditDocNoFormat2.Properties.Buttons"))))});
            this.lookUpEditDocNoFormat2.Properties.NullText = resources.GetString("lookUpEditDocNoFormat2.Properties.NullText");
            this.lookUpEditDocNoFormat2.TabStop = false;
            this.lookUpEditDocNoFormat2.EditValueChanged += new System.EventHandler(this.lookUpEditDocNoFormat2_EditValueChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // textEditDocNo1
            // 
            resources.ApplyResources(this.textEditDocNo1, "textEditDocNo1");
            this.textEditDocNo1.Name = "textEditDocNo1";
            this.textEditDocNo1.Properties.MaxLength = 20;
            // 
            // lookUpEditDocNoFormat1
            // 
            resources.ApplyResources(this.lookUpEditDocNoFormat1, "lookUpEditDocNoFormat1");
            this.lookUpEditDocNoFormat1.Name = "lookUpEditDocNoFormat1";
            this.lookUpEditDocNoFormat1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditDocNoFormat1.Properties.Buttons"))))});
            this.lookUpEditDocNoFormat1.Properties.NullText = resources.GetString("lookUpEditDocNoFormat1.Properties.NullText");
            this.lookUpEditDocNoFormat1.TabStop = false;
            this.lookUpEditDocNoFormat1.EditValueChanged += new System.EventHandler(this.lookUpEditDocNoFormat1_EditValueChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // FormSetGSTJEDoc
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.textEditDocNo1);
            this.Controls.Add(this.lookUpEditDocNoFormat1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textEditDocNo2);
            this.Controls.Add(this.lookUpEditDocNoFormat2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSetGSTJEDoc";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormSetGSTJEDoc_Load);
            ((System.ComponentModel.ISupportInitialize)(this.textEditDocNo2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDocNoFormat2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDocNo1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDocNoFormat1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Controls ending in 2 hold the reverse entry, and those ending in 1 hold the forward
        /// entry.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit textEditDocNo2;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditDocNoFormat2;
        private Label label2;
        private SimpleButton cancelButton;
        private SimpleButton okButton;
        private TextEdit textEditDocNo1;
        private LookUpEdit lookUpEditDocNoFormat1;
        private Label label1;

    }
}

/*
 * A user control whose combo box chooses how clipboard text is read: either as Unicode text
 * directly, or as plain text that is re-encoded to bytes with the system default code page and
 * then decoded with a Chinese code page. InitializeComponent must run before GetClipboardText,
 * since it creates the combo box.
 */
namespace CYDETOR.TelroNex.ImportExport
{
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using System.ComponentModel;
    using System.Drawing;
    using System.Data;
    using System.Text;
    using System.Windows.Forms;

    public class UCClipboardDataEncoding : XtraUserControl
    {
        private IContainer components;
        private ComboBoxEdit cbEncoding;
        private Label label8;
        public UCClipboardDataEncoding()
        {
            this.InitializeComponent();
        }

        public string GetClipboardText()
        {
            string str = "";
            // Index 0 reads Unicode text; any other index takes the re-decoding path. If the
            // needed format is absent, an empty string is returned.
            if (this.cbEncoding.SelectedIndex == 0)
            {
                if (Clipboard.GetDataObject().GetDataPresent(DataFormats.UnicodeText))
                {
                    str = Clipboard.GetDataObject().GetData(DataFormats.UnicodeText).ToString();
                }
            }
            else if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
            {
                string s = Clipboard.GetDataObject().GetData(DataFormats.Text).ToString();
                // The default code page turns the text back into raw bytes, so the chosen Chinese
                // code page can decode them afresh.
                byte[] bytes = Encoding.Default.GetBytes(s);
                Encoding encoding;
                // Index 1 picks the first code page; index 2 or higher falls through to the
                // second.
                if (this.cbEncoding.SelectedIndex == 1)
                {
                    encoding = Encoding.GetEncoding(0x3a8);   // Simple chinese
                }
                else
                {
                    encoding = Encoding.GetEncoding(950);   // Traditional chinese
                }
                str = encoding.GetString(bytes);
            }
            return str;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UCClipboardDataEncoding));
            this.cbEncoding = new ComboBoxEdit();
            this.label8 = new Label();
            ((ISupportInitialize) this.cbEncoding.Properties).BeginInit();
            base.SuspendLayout();
            resources.ApplyResources(this.cbEncoding, "cbEncoding");
            this.cbEncoding.Name = "cbEncoding";
            this.cbEncoding.Properties.AccessibleDescription = resources.GetString("cbEncoding.Properties.AccessibleDescription");
            this.cbEncoding.Properties.AccessibleName = resources.GetString("cbEncoding.Properties.AccessibleName");
            this.cbEncoding.Properties.AutoHeight = (bool) resources.GetObject("cbEncoding.Properties.AutoHeight");
            this.cbEncoding.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.cbEncoding.Properties.Items.AddRange(new object[] { resources.GetString("cbEncoding.Properties.Items"), resources.GetString("cbEncoding.Properties.Items1"), resources.GetString("cbEncoding.Properties.Items2") });
            this.cbEncoding.Properties.Mask.AutoComplete = (DevExpress.XtraEditors.Mask.AutoCompleteType) resources.GetObject("cbEncoding.Properties.Mask.AutoComplete");
            this.cbEncoding.Properties.Mask.BeepOnError = (bool) resources.GetObject("cbEncoding.Properties.Mask.BeepOnError");
            this.cbEncoding.Properties.Mask.EditMask = resources.GetString("cbEncoding.Properties.Mask.EditMask");
            this.cbEncoding.Properties.Mask.IgnoreMaskBlank = (bool) resources.GetObject("cbEncoding.Properties.Mask.IgnoreMaskBlank");
            this.cbEncoding.Properties.Mask.MaskType = (DevExpress.XtraEditors.Mask.MaskType) resources.GetObject("cbEncoding.Properties.Mask.MaskType");
            this.cbEncoding.Properties.Mask.PlaceHolder = (char) resources.GetObject("cbEncoding.Properties.Mask.PlaceHolder");
            this.cbEncoding.Properties.Mask.SaveLiteral = (bool) resources.GetObject("cbEncoding.Properties.Mask.SaveLiteral");
            this.cbEncoding.Properties.Mask.ShowPlaceHolders = (bool) resources.GetObject("cbEncoding.Properties.Mask.ShowPlaceHolders");
            this.cbEncoding.Properties.Mask.UseMaskAsDisplayFormat = (bool) resources.GetObject("cbEncoding.Properties.Mask.UseMaskAsDisplayFormat");
            this.cbEncoding.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.cbEncoding);
            base.Controls.Add(this.label8);
            base.Name = "UCClipboardDataEncoding";
            ((ISupportInitialize) this.cbEncoding.Properties).EndInit();
            base.ResumeLayout(false);
        }
    }
}

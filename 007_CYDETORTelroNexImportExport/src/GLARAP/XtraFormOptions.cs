/*
 * Stores one folder path for the GLARAP import/export in a small XML settings file and lets the
 * user edit it. The constructor creates the file with C:\ if it is missing and then shows the
 * stored path. Browse puts a chosen folder into the text box. OK validates the text, rewrites the
 * file through WriteXML and closes the form. GetXmlFileDir is public and static, so other code can
 * read the saved path without opening the form.
 */
using CYDETOR.Application;
using System;
using System.Windows.Forms;
using System.Xml;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex;
namespace CYDETOR.TelroNex.ImportExport.GLARAP
{
	public class XtraFormOptions : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
        /// Static, so every form instance and the static GetXmlFileDir read and write the same
        /// settings file.
        /// </summary>
        private static string myFileName = System.IO.Path.Combine(Application.MyTelroNexFolder, "ACExportImportGRPSetting.xml");

		private FolderBrowserDialog folderBrowserDialog1;

		private System.ComponentModel.IContainer components;

		private DevExpress.XtraEditors.SimpleButton sBtnOK;

		private DevExpress.XtraEditors.TextEdit txtedtFilePath;

		private Label label1;

		private DevExpress.XtraEditors.SimpleButton sbtnBrowse;

		public XtraFormOptions(CYDETOR.Data.DBSetting dbSetting)
		{
			this.InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			// Creating the file here means a later save or read always finds a file with an
			// ExportedFile element.
			if (!System.IO.File.Exists(myFileName))
			{
				this.WriteXML("C:\\");
			}
            this.txtedtFilePath.Text = GetXmlFileDir();
		}


		private void sbtnBrowse_Click(object sender, EventArgs e)
		{
			if (this.folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
			{
                this.txtedtFilePath.Text = this.folderBrowserDialog1.SelectedPath;
			}
		}

		private void sBtnOK_Click(object sender, EventArgs e)
		{
			System.Windows.Forms.Cursor current = System.Windows.Forms.Cursor.Current;
			// The finally block puts back the previous cursor on every exit, including the early
			// return when validation fails.
			try
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                if (!this.ValidateInput())
				{
					return;
				}
                this.WriteXML(this.txtedtFilePath.Text);
				base.Close();
			}
			finally
			{
				System.Windows.Forms.Cursor.Current = current;
			}
		}

        private void WriteXML(string exportedFilePath)
        {
            XmlWriterSettings setting = new XmlWriterSettings();
            setting.Indent = true;
            setting.CheckCharacters = true;

            // XmlWriter.Create replaces any existing file, so each save leaves a document with
            // exactly one ExportedFile value.
            using (XmlWriter writer = XmlWriter.Create(myFileName, setting))
            {
                writer.WriteStartElement("ACExportImport");
                writer.WriteElementString("ExportedFile", exportedFilePath);
                writer.WriteEndElement();
            }
        }

        private bool ValidateInput()
        {
            // Text of only whitespace counts as blank: "   " trims to length 0, a message is shown
            // and the form stays open.
            if (this.txtedtFilePath.EditValue.ToString().Trim().Length == 0)
            {
                AppMessage.ShowInformationMessage(Localizer.GetString(ImportExportStringId.ShowMessage_ProvideExportedFileDirectory));
                return false;
            }
            return true;
        }
        public static string GetXmlFileDir()
        {
            XmlTextReader reader = new XmlTextReader(myFileName);
            reader.XmlResolver = null;
            string retValue = "";

            if (!System.IO.File.Exists(myFileName))
            {
                return "C:\\";
            }

            // The first pass sees the reader before its first Read (NodeType None), so the real
            // scan starts with the Read calls; retValue stays empty if no ExportedFile element is
            // found.
            do
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    string nodeName = reader.Name;
                    switch (nodeName)
                    {
                        case "ExportedFile":
                            retValue = reader.ReadElementContentAsString();
                            break;
                    }
                }
            } while (reader.Read());
            reader.Close();
            return retValue;
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls, applies their texts, sizes and mask settings from the form's
		/// resources, and wires both button Click handlers.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XtraFormOptions));
			this.sBtnOK = new DevExpress.XtraEditors.SimpleButton();
			this.txtedtFilePath = new DevExpress.XtraEditors.TextEdit();
			this.label1 = new Label();
			this.sbtnBrowse = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.txtedtFilePath.Properties)).BeginInit();
			base.SuspendLayout();
			resources.ApplyResources(this.sBtnOK, "sBtnOK");
			this.sBtnOK.Name = "sBtnOK";
			this.sBtnOK.Click += new EventHandler(this.sBtnOK_Click);
			resources.ApplyResources(this.txtedtFilePath, "txtedtFilePath");
			this.txtedtFilePath.Name = "txtedtFilePath";
			this.txtedtFilePath.Properties.AccessibleDescription = resources.GetString("txtedtFilePath.Properties.AccessibleDescription");
			this.txtedtFilePath.Properties.AccessibleName = resources.GetString("txtedtFilePath.Properties.AccessibleName");
			this.txtedtFilePath.Properties.AutoHeight = (bool)resources.GetObject("txtedtFilePath.Properties.AutoHeight");
			this.txtedtFilePath.Properties.Mask.AutoComplete = (DevExpress.XtraEditors.Mask.AutoCompleteType)resources.GetObject("txtedtFilePath.Properties.Mask.AutoComplete");
			this.txtedtFilePath.Properties.Mask.BeepOnError = (bool)resources.GetObject("txtedtFilePath.Properties.Mask.BeepOnError");
			this.txtedtFilePath.Properties.Mask.EditMask = resources.GetString("txtedtFilePath.Properties.Mask.EditMask");
			this.txtedtFilePath.Properties.Mask.IgnoreMaskBlank = (bool)resources.GetObject("txtedtFilePath.Properties.Mask.IgnoreMaskBlank");
			this.txtedtFilePath.Properties.Mask.MaskType = (DevExpress.XtraEditors.Mask.MaskType)resources.GetObject("txtedtFilePath.Properties.Mask.MaskType");
			this.txtedtFilePath.Properties.Mask.PlaceHolder = (char)resources.GetObject("txtedtFilePath.Properties.Mask.PlaceHolder");
			this.txtedtFilePath.Properties.Mask.SaveLiteral = (bool)resources.GetObject("txtedtFilePath.Properties.Mask.SaveLiteral");
			this.txtedtFilePath.Properties.Mask.ShowPlaceHolders = (bool)resources.GetObject("txtedtFilePath.Properties.Mask.ShowPlaceHolders");
			this.txtedtFilePath.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("txtedtFilePath.Properties.Mask.UseMaskAsDisplayFormat");
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			resources.ApplyResources(this.sbtnBrowse, "sbtnBrowse");
			this.sbtnBrowse.Name = "sbtnBrowse";
			this.sbtnBrowse.Click += new EventHandler(this.sbtnBrowse_Click);
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.sBtnOK);
			base.Controls.Add(this.txtedtFilePath);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.sbtnBrowse);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "XtraFormOptions";
			((System.ComponentModel.ISupportInitialize)(this.txtedtFilePath.Properties)).EndInit();
			base.ResumeLayout(false);
            base.PerformLayout();
		}
	}
}

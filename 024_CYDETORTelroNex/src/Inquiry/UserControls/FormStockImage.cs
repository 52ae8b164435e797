using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Inquiry.UserControls
{
	/// <summary>
	/// Shows an item's picture at full size. The stock image panels and the item maintenance open it
	/// on a double-click with the stored image file name: Initialize, then ShowDialog. A file that
	/// can't be read leaves the picture empty and shows why, with the same messages as the panels.
	/// Escape closes it.
	/// </summary>
	public class FormStockImage : XtraForm
	{
		private PictureEdit picedtImage;
		private Label lblImageMsg;

		public FormStockImage()
		{
			InitializeComponent();
			this.Icon = CYDETOR.TelroNex.Application.Icon;
		}

		/// <summary>
		/// Loads the picture from imageFileName; the caption shows the file name.
		/// </summary>
		public void Initialize(string imageFileName)
		{
			this.Text = imageFileName;
			ClearImage();
			try
			{
				picedtImage.Image = Image.FromFile(imageFileName);
				lblImageMsg.Visible = false;
			}
			catch (System.IO.FileNotFoundException ex)
			{
				ShowMessage(Localizer.GetString(UserControlsStringId.ErrorMessage_ImageNotFound, ex.Message));
			}
			catch (OutOfMemoryException ex)
			{
				// Image.FromFile reports a file that is not an image this way.
				ShowMessage(Localizer.GetString(UserControlsStringId.ErrorMessage_ImageFormatIncorrect, ex.Message));
			}
			catch (Exception ex)
			{
				ShowMessage(ex.Message + Localizer.GetString(UserControlsStringId.ErrorMessage_ErrorLoadingImage));
			}
		}

		private void ShowMessage(string text)
		{
			lblImageMsg.Text = text;
			lblImageMsg.ForeColor = Color.Red;
			lblImageMsg.Visible = true;
		}

		/// <summary>
		/// Image.FromFile keeps the file open until the image is disposed.
		/// </summary>
		private void ClearImage()
		{
			Image old = picedtImage.Image;
			picedtImage.Image = null;
			if (old != null)
				old.Dispose();
		}

		private void FormStockImage_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
				Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				ClearImage();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.picedtImage = new PictureEdit();
			this.lblImageMsg = new Label();
			this.SuspendLayout();
			// 
			// picedtImage
			// 
			this.picedtImage.Dock = DockStyle.Fill;
			this.picedtImage.Name = "picedtImage";
			this.picedtImage.Properties.SizeMode = PictureSizeMode.Zoom;
			// 
			// lblImageMsg
			// 
			this.lblImageMsg.Dock = DockStyle.Bottom;
			this.lblImageMsg.Name = "lblImageMsg";
			this.lblImageMsg.Visible = false;
			// 
			// FormStockImage
			// 
			this.ClientSize = new Size(640, 480);
			this.Controls.Add(this.picedtImage);
			this.Controls.Add(this.lblImageMsg);
			this.KeyPreview = true;
			this.MinimizeBox = false;
			this.Name = "FormStockImage";
			this.StartPosition = FormStartPosition.CenterParent;
			this.KeyDown += new KeyEventHandler(this.FormStockImage_KeyDown);
			this.ResumeLayout(false);
		}
	}
}

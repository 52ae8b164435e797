/*
 * Shows an error report dialog whose lower part, holding the detailed message, collapses and
 * expands by changing the window height. The constructor fills the texts, records the full height,
 * then collapses the dialog; the details button toggles between the two heights. Sending opens a
 * modal send dialog with the detailed message and the bitmap passed in.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Localization;
using DevExpress.Utils;

namespace CYDETOR.Application
{
    public partial class FormErrorReport2: Form
    {
        string myCompleteMessage;
        Bitmap myCapturedScreen;
        bool myShowDetail;
        int myOriginalHeight;
        /// <summary>
        /// Title bar and border height, so a client-area position can be turned into a window
        /// height.
        /// </summary>
        int myCaptionHeight;

        [LocalizableString]
        private enum FormErrorReport2StringId
        {
            [DefaultString("Hide &Details")]
            HideDetails,
            [DefaultString("Show &Details")]
            ShowDetails,
            [DefaultString("An unhandled application error has occurred with the following information:")]
            UnhandledApplicationError,
        }

        public FormErrorReport2(string message, string detailedErrorMessage, Bitmap img, bool isUnhandledException)
        {
            InitializeComponent();

            FormUtils.AfterInitializeComponent(this);
            
            Text = isUnhandledException ? "Unhandled Application Error" : "Application Error";
            if (isUnhandledException)
            {
                pictureBoxError.Image = SystemIcons.Error.ToBitmap();
                labelTitle.Text = Localizer.GetString(FormErrorReport2StringId.UnhandledApplicationError);
            }
            else
            {
                // With the icon hidden, the title moves into its place.
                labelTitle.Left = pictureBoxError.Left;
                
                pictureBoxError.Visible = false;
            }
            lblErrorMessage.Text = message;
            myCompleteMessage = detailedErrorMessage;
            myCapturedScreen = img;

            textBoxMessage.Text = detailedErrorMessage;

            // Must be read before ShowDetail(false) shrinks the form, or the expanded height would
            // be lost.
            myOriginalHeight = this.Height;
            myCaptionHeight = this.Height - this.ClientSize.Height;
            ShowDetail(false);
        }

        void ShowDetail(bool show)
        {
                myShowDetail = show;
                if (myShowDetail)
                {   
                    btnShowDetail.Text = Localizer.GetString(FormErrorReport2StringId.HideDetails); 
                    this.Height = myOriginalHeight;
                }
                else
                {
                    btnShowDetail.Text = Localizer.GetString(FormErrorReport2StringId.ShowDetails);
                    // Cuts the window off 6 pixels above the details label; with its top at 200
                    // and a 30-pixel caption, Height becomes 224.
                    this.Height = labelDetailedErrorMessage.Top - 6 + this.myCaptionHeight;
                }
        }

        private void btnShowDetail_Click(object sender, EventArgs e)
        {
            ShowDetail(!myShowDetail);
        }

        private void btnSendErrorReport_Click(object sender, EventArgs e)
        {
            using (FormSendErrorReport2 f = new FormSendErrorReport2(myCompleteMessage, myCapturedScreen))
            {
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    // After a confirmed send the button stays disabled for the rest of this form's
                    // life.
                    btnSendErrorReport.Enabled = false;
                }
            }
        }
    }
}

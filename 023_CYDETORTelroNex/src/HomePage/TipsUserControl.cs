/*
 * Shows one tip (date, title, text and link) as a vertically stacked card, and opens its web link
 * when the title or link is clicked. Initialize fills the labels and stores the URL, product ID
 * and edition. Load and SizeChanged run ChangeSize to restack the children and fit the height.
 * NavigateURL posts a pageview hit to the Google Analytics collect endpoint, reusing
 * NewsUserControl.HitType with a Tips campaign medium. It then opens the URL only if it is an
 * absolute http or https address.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controller;

namespace CYDETOR.TelroNex.HomePage
{
    public partial class TipsUserControl : UserControl
    {
        private string myURL;
        private string myProductID;
        private ApplicationEdition myEdition;

        public TipsUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Call this once per control. Each call adds another LinkClicked handler, so repeated
        /// calls open the page once per handler.
        /// </summary>
        public void Initialize(DateTime date, string title, string tips, string url, string productID, ApplicationEdition edition)
        {
            myProductID = productID;
            myEdition = edition;
            myURL = url;
            lblCreatedDate.Text = date.ToString("dd-MM-yyyy");
            lblTitle.Text = title;
            lblTips.Text = tips;
            linkURL.LinkClicked += new LinkLabelLinkClickedEventHandler(LinkURL_LinkClicked);
        }

        private void LinkURL_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            NavigateURL();
        }

        private void lblTitle_Click(object sender, EventArgs e)
        {
            NavigateURL();
        }

        private void TipsUserControl_Load(object sender, EventArgs e)
        {
            ChangeSize();
        }

        /// <summary>
        /// Setting Height inside ChangeSize raises this event again. The second pass gives the same
        /// height, so no further event follows.
        /// </summary>
        private void TipsUserControl_SizeChanged(object sender, EventArgs e)
        {
            ChangeSize();
        }

        private void NavigateURL()
        {
            try
            {
                // The hit is posted before the URL check, so clicks on tips with no usable URL are
                // still counted. Track swallows its own request failures.
                Track(NewsUserControl.HitType.pageview, lblTitle.Text);
                Uri link;
                // An empty URL skips opening the page. A null myURL throws on Length and is
                // reported through AppMessage by the catch.
                if (myURL.Length > 0 && TryGetWebLink(myURL, out link)) System.Diagnostics.Process.Start(link.AbsoluteUri);
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Uses the same rule as NewsUserControl: the string is trimmed, must be absolute, and
        /// passes only with the http or https scheme.
        /// </summary>
        private static bool TryGetWebLink(string url, out Uri link)
        {
            return Uri.TryCreate(url.Trim(), UriKind.Absolute, out link)
                && (link.Scheme == Uri.UriSchemeHttp || link.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>
        /// Unlike the news card, label width comes from the control's width less a scaled 12-unit
        /// margin. At 96 scale, a 300-wide control caps labels at 288.
        /// </summary>
        private void ChangeSize()
        {
            lblTitle.MaximumSize = new Size(this.Width-CalcNewX(12), 0);
            lblTips.MaximumSize = new Size(this.Width - CalcNewX(12), 0);
            // The order of these steps matters. Each child's Y depends on the height of the one
            // above, measured after its width cap has been applied.
            lblTips.Location = new Point(lblTips.Location.X, lblTitle.Location.Y + lblTitle.Height + CalcNewY(6));
            linkURL.Location = new Point(linkURL.Location.X, lblTips.Location.Y + lblTips.Height + CalcNewY(6));
            this.Height = linkURL.Location.Y + linkURL.Height + CalcNewY(6);
        }

        /// <summary>
        /// Posts the same form fields as NewsUserControl.Track, but with the Tips campaign medium.
        /// All request and response failures are swallowed.
        /// </summary>
        private void Track(NewsUserControl.HitType type, string tips)
        {
            var request = (HttpWebRequest)WebRequest.Create("https://www.google-analytics.com/collect");
            request.Method = "POST";
            request.KeepAlive = false;

            string METRIC = "1";
            string TRACKING_ID = "YOUR_TRACKING_ID";
            string CLINET_ID = myProductID;
            string HIT_TYPE = type.ToString();
            string PAGE_HOST_NAME_AND_PATH = tips;
            string CAMPAIGN_SOURCE = "TelroNex 1.9 " + myEdition.ToString();
            string CAMPAIGN_MEDIUM = "%28Tips%29";
            string PAGE_TITLE = tips;      


            var postData = new Dictionary<string, string> {
            // The protocol version. The value should be 1.
            {"v" ,METRIC },
            // The tracking ID / web property ID. The format is UA-XXXX-Y.
            {"tid" ,TRACKING_ID },
            // This anonymously identifies a particular user 
            {"cid" , CLINET_ID },
            // The type of hit. Must be one of ‘pageview’, ‘screenview’, ‘event’,
            // ‘transaction’, ‘item’, ‘social’, ‘exception’, ‘timing’.
            {"t" , HIT_TYPE },
            // page is the full URL (e.g. http://example.com/page?param=value)
            {"dl" , PAGE_HOST_NAME_AND_PATH },
            // Campaign Source
            {"cs" , CAMPAIGN_SOURCE },
            {"cm" , CAMPAIGN_MEDIUM },
            {"dt" , PAGE_TITLE },
	    };

            // Prefixes each key=value pair with an ampersand, in the dictionary's enumeration
            // order. The byte count of the result then sets ContentLength.
            var postDataString = postData.Aggregate("", (data, next) => string.Format("{0}&{1}={2}", data, next.Key, next.Value)).TrimEnd('&');
            request.ContentLength = Encoding.UTF8.GetByteCount(postDataString);
            try
            {
                using (var stream = new StreamWriter(request.GetRequestStream()))
                {
                    stream.Write(postDataString);
                }
                ((HttpWebResponse)request.GetResponse()).Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Scales a 96-based horizontal pixel count by AutoScaleDimensions.Width and rounds with
        /// Math.Round. At a width of 144, 12 becomes 18.
        /// </summary>
        private int CalcNewX(int x)
        {
            return CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width * x / 96));
        }

        /// <summary>
        /// This is the vertical counterpart of CalcNewX, used for the 6-unit gaps between stacked
        /// children.
        /// </summary>
        private int CalcNewY(int y)
        {
            return CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height * y / 96));
        }
   }
}

/*
 * Shows one news item (date, title, text, picture and link) as a vertically stacked card, and
 * opens its web link when the title, picture or link is clicked. A host calls Initialize after
 * construction to fill the labels and store the URL, product ID and edition. Load and each
 * SizeChanged then run ChangeSize to restack the children and fit the control's height. Each click
 * goes through NavigateURL. It first posts a pageview hit to the Google Analytics collect
 * endpoint, then opens the URL only if it is an absolute http or https address.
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
    public partial class NewsUserControl : UserControl
    {
        private DBSetting myDBSetting;
        private string myURL;
        private string myProductID;
        private ApplicationEdition myEdition;

        public NewsUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Call this once per control. Each call adds another LinkClicked handler, so a second call
        /// would open the page twice per link click.
        /// </summary>
        public void Initialize(DBSetting dbSetting, DateTime date, string title, string news, string url, Image image, string productID, ApplicationEdition edition)
        {
            myDBSetting = dbSetting;
            myURL = url;
            // The date is shown as a two-digit day, a two-digit month and a four-digit year,
            // separated by dashes.
            lblCreatedDate.Text = date.ToString("dd-MM-yyyy");
            lblTitle.Text = title;
            lblNews.Text = news;
            pictureBox1.Image = image;
            myProductID = productID;
            myEdition = edition;
            linkURL.LinkClicked += new LinkLabelLinkClickedEventHandler(LinkURL_LinkClicked);
        }

        private void NewsUserControl_Load(object sender, EventArgs e)
        {
            ChangeSize();
        }

        /// <summary>
        /// ChangeSize sets this.Height, which raises SizeChanged again. The second pass computes
        /// the same height, so the assignment changes nothing and no further event follows.
        /// </summary>
        private void NewsUserControl_SizeChanged(object sender, EventArgs e)
        {
            ChangeSize();
        }

        private void LinkURL_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            NavigateURL();
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            NavigateURL();
        }

        private void lblTitle_Click(object sender, EventArgs e)
        {
            NavigateURL();
        }

        private void NavigateURL()
        {
            try
            {
                // Tracking runs first and swallows its own request failures, so a network error
                // does not stop the link from opening.
                Track(HitType.pageview, lblTitle.Text);
                Uri link;
                // An empty URL skips opening the page but not the hit above. A null myURL
                // (Initialize not yet run) throws on Length and lands in the catch.
                if (myURL.Length > 0 && TryGetWebLink(myURL, out link)) System.Diagnostics.Process.Start(link.AbsoluteUri);
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Trims the string, requires an absolute URI, and accepts only the http and https schemes.
        /// A string with no scheme, or a file URI, yields false.
        /// </summary>
        private static bool TryGetWebLink(string url, out Uri link)
        {
            return Uri.TryCreate(url.Trim(), UriKind.Absolute, out link)
                && (link.Scheme == Uri.UriSchemeHttp || link.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>
        /// Scales a pixel count laid out for 96 units by AutoScaleDimensions.Height. With a height
        /// of 120, 6 becomes 7.5, and Math.Round rounds that to even, giving 8. With 96 the value
        /// is unchanged.
        /// </summary>
        private int CalcNewY(int y)
        {
            return CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height * y / 96));
        }

        private void ChangeSize()
        {
            // Label width is capped at the picture's width. A height of 0 means no height limit,
            // so long text is kept within the picture's edge.
            lblTitle.MaximumSize = new Size(pictureBox1.Width, 0);
            lblNews.MaximumSize = new Size(pictureBox1.Width, 0);
            // Each child is placed below the one before it, so the order of these steps matters.
            // At 96 scale, with the title at Y 10 and 20 high, the news text starts at 36.
            lblNews.Location = new Point(lblNews.Location.X, lblTitle.Location.Y + lblTitle.Height + CalcNewY(6));
            pictureBox1.Location = new Point(pictureBox1.Location.X, lblNews.Location.Y + lblNews.Height + CalcNewY(6));
            linkURL.Location = new Point(linkURL.Location.X, pictureBox1.Location.Y + pictureBox1.Height + CalcNewY(6));
            // The control's height ends one scaled gap below the link, so the stacked card fits
            // exactly.
            this.Height = linkURL.Location.Y + linkURL.Height + CalcNewY(6);
        }

        /// <summary>
        /// The @ lets the keyword event serve as a member name. ToString still yields the plain
        /// word event, which becomes the hit type value.
        /// </summary>
        public enum HitType { @event, pageview, screenview}

        /// <summary>
        /// Builds a form body from fixed fields plus the product ID, edition and item title, then
        /// posts it synchronously on the calling thread.
        /// </summary>
        private void Track(HitType type, string news)
        {
            var request = (HttpWebRequest)WebRequest.Create("https://www.google-analytics.com/collect");
            request.Method = "POST";
            request.KeepAlive = false;

            string METRIC = "1";
            string TRACKING_ID = "YOUR_TRACKING_ID";
            // The product ID is sent as the client ID. The item title fills both the page location
            // field and the page title field.
            string CLINET_ID = myProductID;
            string HIT_TYPE = type.ToString();
            string PAGE_HOST_NAME_AND_PATH = news;
            string CAMPAIGN_SOURCE = "TelroNex 1.9 " + myEdition.ToString();
            string CAMPAIGN_MEDIUM = "%28News%29";
            string PAGE_TITLE = news;      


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

            var postDataString = postData.Aggregate("", (data, next) => string.Format("{0}&{1}={2}", data, next.Key, next.Value)).TrimEnd('&');
            // ContentLength must equal the number of bytes written. A StreamWriter created without
            // an explicit encoding writes UTF-8 without a byte-order mark, so this count matches.
            request.ContentLength = Encoding.UTF8.GetByteCount(postDataString);
            // Failures while writing the request or reading the response are swallowed. On success
            // the response is closed at once.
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
    }
}

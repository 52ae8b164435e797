/*
 * A hidden form that hosts the home page's function icons and report links for one ActionLink. It
 * fills panWhole with an IconPanelUserControl and panReport, which sits inside panWhole, with a
 * ReportPanelUserControl. Both controls are initialised with the same ActionLink and
 * HomeFormHelper before they are added and docked.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CYDETOR.TelroNex;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.HomePage
{
    public class FormMainFunctions : System.Windows.Forms.Form
    {
        //data
        private ActionLink myActionLink;
        private HomeFormHelper myHomeFormHelper;

        #region Winform
        public FormMainFunctions(ActionLink actionLink, HomeFormHelper homeFormHelper)
        {
            //get objreference
            InitializeComponent();
            this.AfterInitializeComponent();

            myActionLink = actionLink;
            myHomeFormHelper = homeFormHelper;

            //Initialize UserControl
            IconPanelUserControl iconControl = new IconPanelUserControl();
            ReportPanelUserControl reportControl = new ReportPanelUserControl();

            // Each control is initialised with the shared ActionLink and HomeFormHelper before it
            // is added to its panel.
            iconControl.Initialize(myActionLink, myHomeFormHelper);

            panWhole.Controls.Add(iconControl);
            iconControl.Dock = DockStyle.Fill;
            // WinForms docks controls in reverse z-order, so bringing the Fill control to the
            // front lets it take only the space that other docked siblings in panWhole leave.
            iconControl.BringToFront();

            reportControl.Initialize(myActionLink, myHomeFormHelper);

            panReport.Controls.Add(reportControl);
            reportControl.Dock = DockStyle.Fill;
            reportControl.BringToFront();

            // The constructor leaves the form hidden.
            this.Visible = false;
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMainFunctions));
            this.label1 = new System.Windows.Forms.Label();
            this.lblReport = new System.Windows.Forms.Label();
            this.panReport = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.panWhole = new System.Windows.Forms.Panel();
            this.panReport.SuspendLayout();
            this.panWhole.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblReport
            // 
            resources.ApplyResources(this.lblReport, "lblReport");
            this.lblReport.Name = "lblReport";
            // 
            // panReport
            // 
            resources.ApplyResources(this.panReport, "panReport");
            this.panReport.BackColor = System.Drawing.Color.White;
            this.panReport.Controls.Add(this.label3);
            this.panReport.Name = "panReport";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Gray;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Name = "label3";
            // 
            // panWhole
            // 
            resources.ApplyResources(this.panWhole, "panWhole");
            this.panWhole.BackColor = System.Drawing.Color.White;
            this.panWhole.Controls.Add(this.panReport);
            this.panWhole.Name = "panWhole";
            // 
            // FormMainFunctions
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panWhole);
            this.Name = "FormMainFunctions";
            this.ShowInTaskbar = false;
            this.panReport.ResumeLayout(false);
            this.panWhole.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblReport;
        private System.Windows.Forms.Panel panReport;
        /// <summary>
        /// Public, unlike the other controls, so code outside this class can reach the panel that
        /// holds the icon control.
        /// </summary>
        public System.Windows.Forms.Panel panWhole;
    
    }
}

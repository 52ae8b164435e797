/*
 * A modal picker that binds the caller's document table to a read-only grid and keeps the focused
 * row once the user confirms. Accept is the only path that records the choice and closes, reached
 * from OK or a double-click; Cancel closes through its DialogResult and leaves the selection null.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Localization;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.Controller
{
    /// <summary>
    /// Asked by CommandFormController when a listing row was transferred to more than one
    /// document: lists them (DocType, DocNo; DocKey kept hidden) and lets the user pick the one to
    /// drill down to. OK (or a double-click on a row) closes with DialogResult.OK; OK with no row
    /// focused asks for a selection and keeps the dialog open. GetSelectedRow returns the chosen
    /// row of the given table.
    /// </summary>
    public class FormSelectTransferToDocument : XtraForm
    {
        private readonly DataTable myDocList;
        private GridControl gridControl1;
        private GridView gridView1;
        private SimpleButton sbtnOK;
        private SimpleButton sbtnCancel;
        private DataRow mySelectedRow;

        public FormSelectTransferToDocument(DataTable docList)
        {
            if (docList == null)
                throw new ArgumentNullException("docList");
            myDocList = docList;
            InitializeComponent();
            gridControl1.DataSource = myDocList;
            // Focusing the first row lets OK accept at once; with an empty table nothing is
            // focused and Accept shows the selection message instead.
            if (myDocList.Rows.Count > 0)
                gridView1.FocusedRowHandle = 0;
        }

        /// <summary>The row chosen with OK; null before that.</summary>
        public DataRow GetSelectedRow()
        {
            return mySelectedRow;
        }

        private void Accept()
        {
            DataRow row = gridView1.GetFocusedDataRow();
            if (row == null)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(FormSelectTransferToDocumentStringId.PleaseSelectADocument));
                return;
            }
            mySelectedRow = row;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void sbtnOK_Click(object sender, EventArgs e)
        {
            Accept();
        }

        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            // With no focused data row a double-click does nothing, rather than showing the
            // selection message.
            if (gridView1.GetFocusedDataRow() != null)
                Accept();
        }

        /// <summary>
        /// The two columns are added before the constructor sets the data source, so the grid shows
        /// only them; DocKey remains reachable through the returned row.
        /// </summary>
        private void InitializeComponent()
        {
            gridControl1 = new GridControl();
            gridView1 = new GridView();
            sbtnOK = new SimpleButton();
            sbtnCancel = new SimpleButton();
            SuspendLayout();

            gridControl1.Name = "gridControl1";
            gridControl1.Location = new Point(8, 8);
            gridControl1.Size = new Size(376, 200);
            gridControl1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            gridControl1.MainView = gridView1;

            gridView1.Name = "gridView1";
            gridView1.OptionsBehavior.Editable = false;
            gridView1.OptionsView.ShowGroupPanel = false;
            GridColumn colDocType = gridView1.Columns.AddVisible("DocType", "Doc. Type");
            colDocType.Name = "colDocType";
            GridColumn colDocNo = gridView1.Columns.AddVisible("DocNo", "Doc. No.");
            colDocNo.Name = "colDocNo";
            gridView1.DoubleClick += new EventHandler(gridView1_DoubleClick);

            sbtnOK.Name = "sbtnOK";
            sbtnOK.Text = "OK";
            sbtnOK.Location = new Point(228, 216);
            sbtnOK.Size = new Size(75, 23);
            sbtnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            sbtnOK.Click += new EventHandler(sbtnOK_Click);

            sbtnCancel.Name = "sbtnCancel";
            sbtnCancel.Text = "Cancel";
            sbtnCancel.DialogResult = DialogResult.Cancel;
            sbtnCancel.Location = new Point(309, 216);
            sbtnCancel.Size = new Size(75, 23);
            sbtnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            AcceptButton = sbtnOK;
            CancelButton = sbtnCancel;
            ClientSize = new Size(392, 247);
            Controls.Add(gridControl1);
            Controls.Add(sbtnOK);
            Controls.Add(sbtnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "FormSelectTransferToDocument";
            Text = "Select Document";
            ResumeLayout(false);
        }
    }
}

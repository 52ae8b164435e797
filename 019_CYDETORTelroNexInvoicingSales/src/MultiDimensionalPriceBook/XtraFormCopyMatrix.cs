/*
 * Dialog that lets the user pick an existing price book matrix from a lookup and copy it. The
 * constructor loads the list of matrices and configures the lookup to show each matrix's name,
 * date range and axes, while its value is the matrix key. Clicking Copy passes the chosen key to
 * PriceBookMatrix.CopyMatrix and keeps the returned entity. Callers read that entity through
 * MatrixEntity after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Invoicing.Sales.MultiDimensionalPriceBook;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;

namespace CYDETOR.TelroNex.Invoicing.Sales.MultiDimensionalPriceBook
{
    public class XtraFormCopyMatrix : DevExpress.XtraEditors.XtraForm
    {
        #region "Var"
        /// <summary>
        /// Created from the same database setting in the constructor; supplies both the matrix list
        /// and the copy operation.
        /// </summary>
        private PriceBookMatrix myPriceBookMatrix = null;
        private CYDETOR.Data.DBSetting myDBSetting = null;
        /// <summary>
        /// Result of the last successful copy; stays null if no copy succeeded.
        /// </summary>
        private PriceBookMatrixEntity myMatrixEntity = null;
        /// <summary>
        /// Supplies the short date format for the date columns of the lookup.
        /// </summary>
        private GeneralSetting myGeneralSetting = null;
        #endregion

        #region Designer Fields
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LookUpEdit luedtMatrix;
        private DevExpress.XtraEditors.LabelControl lbl;
        private DevExpress.XtraEditors.SimpleButton sBtnCopy;
        private DevExpress.XtraEditors.SimpleButton sBtnCancel;
        #endregion

        /// <summary>
        /// myDBSetting is stored before anything else, because the matrix object and the settings
        /// object below are both created from it.
        /// </summary>
        public XtraFormCopyMatrix(CYDETOR.Data.DBSetting dbSetting)
        {
            myDBSetting = dbSetting;

            InitializeComponent();
            this.Icon = Application.Icon;

            myPriceBookMatrix = PriceBookMatrix.Create(myDBSetting);
            myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);

            DataTable dtblMatrix = myPriceBookMatrix.GetPriceBookMatrix();
            FormatMatrixLookUpEdit(dtblMatrix);
        }

        /// <summary>
        /// The lookup shows MatrixName but returns MatrixKey as its EditValue, which is what
        /// sBtnCopy_Click converts to a key.
        /// </summary>
        void FormatMatrixLookUpEdit(DataTable dtblMatrix)
        {
            this.luedtMatrix.DataBindings.Add("EditValue", dtblMatrix, "MatrixName");
            this.luedtMatrix.Properties.DisplayMember = "MatrixName";
            this.luedtMatrix.Properties.ValueMember = "MatrixKey";
            this.luedtMatrix.Properties.DataSource = dtblMatrix;

            LookUpColumnInfoCollection colInfoCollection = this.luedtMatrix.Properties.Columns;
            colInfoCollection.Add(new LookUpColumnInfo("MatrixName", 
                Localizer.GetString(MultiDimensionalPriceBookStringId.Name), 140));
            colInfoCollection.Add(new LookUpColumnInfo("FromDate", 
                Localizer.GetString(MultiDimensionalPriceBookStringId.FromDate), 80, FormatType.DateTime, 
                myGeneralSetting.ShortDateFormat, true, HorzAlignment.Default));
            colInfoCollection.Add(new LookUpColumnInfo("ToDate", 
                Localizer.GetString(MultiDimensionalPriceBookStringId.ToDate), 80, FormatType.DateTime, 
                myGeneralSetting.ShortDateFormat, true, HorzAlignment.Default));
            colInfoCollection.Add(new LookUpColumnInfo("Y", 
                Localizer.GetString(MultiDimensionalPriceBookStringId.RowY), 100));
            colInfoCollection.Add(new LookUpColumnInfo("X", 
                Localizer.GetString(MultiDimensionalPriceBookStringId.ColumnX), 100));
            // Equals the sum of the column widths: 140 + 80 + 80 + 100 + 100 = 500.
            this.luedtMatrix.Properties.PopupWidth = 500;
            this.luedtMatrix.Properties.AutoSearchColumnIndex = 0;
            // Starts with 0, so no matrix is selected and Copy does nothing until the user picks
            // one.
            this.luedtMatrix.EditValue = 0;
        }

        private void sBtnCopy_Click(object sender, EventArgs e)
        {
            // Keys below 1, including the initial 0, skip the copy. Because the button's
            // DialogResult is OK, the dialog still closes, and MatrixEntity keeps its earlier
            // value.
            if (CYDETOR.Data.Convert.ToInt64(luedtMatrix.EditValue) < 1) return;

            try
            {
                // Only AppException is caught below. On that error a message is shown and the
                // entity keeps its earlier value; other exceptions propagate to the caller.
                myMatrixEntity = myPriceBookMatrix
                    .CopyMatrix(CYDETOR.Data.Convert.ToInt64(luedtMatrix.EditValue));
            }
            catch (CYDETOR.Application.AppException ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Read by the caller after the dialog closes. It is null unless a copy succeeded.
        /// </summary>
        public PriceBookMatrixEntity MatrixEntity
        {
            get { return myMatrixEntity; }
        }

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Copy button closes the dialog with OK and the Cancel button with Cancel, and Cancel
        /// is also bound to the Escape key through CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XtraFormCopyMatrix));
            this.luedtMatrix = new DevExpress.XtraEditors.LookUpEdit();
            this.lbl = new DevExpress.XtraEditors.LabelControl();
            this.sBtnCopy = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.luedtMatrix.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // luedtMatrix
            // 
            resources.ApplyResources(this.luedtMatrix, "luedtMatrix");
            this.luedtMatrix.Name = "luedtMatrix";
            this.luedtMatrix.Properties.AccessibleDescription = resources.GetString("luedtMatrix.Properties.AccessibleDescription");
            this.luedtMatrix.Properties.AccessibleName = resources.GetString("luedtMatrix.Properties.AccessibleName");
            this.luedtMatrix.Properties.AutoHeight = ((bool)(resources.GetObject("luedtMatrix.Properties.AutoHeight")));
            this.luedtMatrix.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtMatrix.Properties.Buttons"))))});
            this.luedtMatrix.Properties.NullValuePrompt = resources.GetString("luedtMatrix.Properties.NullValuePrompt");
            this.luedtMatrix.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luedtMatrix.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lbl
            // 
            resources.ApplyResources(this.lbl, "lbl");
            this.lbl.Name = "lbl";
            // 
            // sBtnCopy
            // 
            resources.ApplyResources(this.sBtnCopy, "sBtnCopy");
            this.sBtnCopy.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sBtnCopy.Name = "sBtnCopy";
            this.sBtnCopy.Click += new System.EventHandler(this.sBtnCopy_Click);
            // 
            // sBtnCancel
            // 
            resources.ApplyResources(this.sBtnCancel, "sBtnCancel");
            this.sBtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sBtnCancel.Name = "sBtnCancel";
            // 
            // XtraFormCopyMatrix
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sBtnCancel;
            this.Controls.Add(this.sBtnCancel);
            this.Controls.Add(this.sBtnCopy);
            this.Controls.Add(this.lbl);
            this.Controls.Add(this.luedtMatrix);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "XtraFormCopyMatrix";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            ((System.ComponentModel.ISupportInitialize)(this.luedtMatrix.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

/*
 * Loads an exported consolidation data file into the database under one account book key. Browse
 * fills in the path. Load unzips the file, checks its root element, reads the XML into a DataSet
 * and stamps every AccountBookKey column with the form's key. It then replaces each listed table's
 * rows for that key and updates the ConsolidateProfile row, all in one transaction. The settings
 * read from the file's StartPeriod table are kept in fields, written to the profile and exposed
 * through the read-only properties.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.ImportExport;

namespace CYDETOR.TelroNex.ConsolidateFR {
	public class XtraFormLoadDB : DevExpress.XtraEditors.XtraForm {
		private long myAccountBookKey = -1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.TextEdit txtedtFilename;
		private DevExpress.XtraEditors.SimpleButton sBtnBrowse;
		private DevExpress.XtraEditors.SimpleButton sBtnLoadDb;
		private DevExpress.XtraEditors.LabelControl lblTablePercentage;
		private DevExpress.XtraEditors.LabelControl lblTableStatus;
		private DevExpress.XtraEditors.ProgressBarControl progressBarCtlTable;
		private DevExpress.XtraEditors.SimpleButton sBtnClose;
        private DevExpress.XtraEditors.CheckEdit chkedtIncludeGLDTL;
        private System.ComponentModel.IContainer components;
        private DBSetting myDBSetting;
        /// <summary>
        /// These start values are what SaveData writes to ConsolidateProfile when the file has no
        /// StartPeriod row; on a later load in the same form they hold the previous file's values
        /// instead.
        /// </summary>
        private DateTime myLastUpdatedData = DateTime.MinValue;
        private int myActualDataStartPeriod = 0;
        private int myFiscalYearStartPeriod = 0;
        private short myCurrencyDecimal = 2;
        private string myUseLiveStockBalance = "F";
        private string myUseBankerRounding = "F";
        private string myOpeningBalanceInYTD = "F";
		private string myBalanceStockAccountNo = "";
		private string myIsFinancialReport = "";
        private string myCurrencyCode = "";

        public DateTime LastUpdatedData {
			get { return myLastUpdatedData; }
		}

		public int ActualDataStartPeriod {
			get { return myActualDataStartPeriod; }
		}

		public int FiscalYearStartPeriod {
			get { return myFiscalYearStartPeriod; }
		}

		public short CurrencyDecimal {
			get { return myCurrencyDecimal; }
		}

		public string UseLiveStockBalance {
			get { return myUseLiveStockBalance; }
		}

        public string UseBankerRounding {
            get { return myUseBankerRounding; }
        }

        public string OpeningBalanceInYTD {
            get { return myOpeningBalanceInYTD; }
        }

		public string BalanceStockAccountNo {
			get { return myBalanceStockAccountNo; }
		}

        /// <summary>
        /// The key given here scopes every delete, stamps every imported row and selects the
        /// profile row that is updated.
        /// </summary>
        public XtraFormLoadDB(long accountBookKey, DBSetting dbSetting) {
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			myDBSetting = dbSetting;

			this.Icon = Application.Icon;
			myAccountBookKey = accountBookKey;
		}

		/// <summary>
		/// Browsing only fills in the path; nothing is read until Load is clicked.
		/// </summary>
		private void sBtnBrowse_Click(object sender, EventArgs e) {
			using (OpenFileDialog dialog = new OpenFileDialog()) {
				dialog.Filter = "TelroNex Consolidated Data Files (*.acd)|*.acd|All Files (*.*)|*.*";
				if (dialog.ShowDialog() != DialogResult.OK) {
					return;
				}

				this.txtedtFilename.Text = dialog.FileName;
			}
		}

		private void sBtnClose_Click(object sender, EventArgs e) {
			this.Close();
		}

		private void sBtnLoadDb_Click(object sender, EventArgs e) {
			Cursor co = Cursor.Current;
			try {
				Cursor.Current = Cursors.WaitCursor;
				// A missing file returns with no message; the finally block still restores the
				// cursor.
				if (!File.Exists(this.txtedtFilename.Text))
					return;
				
				// An empty result from the unzip is treated as failure.
				string unzipDBFilename = ImportExport.ExportConsolidateData.ConsolidateHelper.UnzipXmlFile(new FileInfo(this.txtedtFilename.Text));
				if (unzipDBFilename != "") {
					FileInfo dbFInfo = new FileInfo(unzipDBFilename);
				}
				else {
					CYDETOR.Application.AppMessage.ShowErrorMessage("Fail to load the fail.");
					return;
				}
				
				XmlReader reader = XmlReader.Create(unzipDBFilename);
				// IsStartElement moves to the first element and checks its name, so any other root
				// is rejected before the data set is read.
				if (!reader.IsStartElement("TelroNexConsolidation")) {
					CYDETOR.Application.AppMessage.ShowErrorMessage("Invalid format of data file.");
					reader.Close();
					return;
				}

				DataSet ds = new DataSet();
				// The progress bar is advanced once for reading, then reset to zero with its real
				// maximum once the table count is known.
				UpdateSaveTableProgressBar("Reading data...", 1);
				ds.ReadXml(reader);
				if (ds.Tables.Count > 0) {
					progressBarCtlTable.Position = 0;
					// Each table in the data set gets one step in the key rewrite, and each
					// SaveTable call adds one more; with 15 tables the maximum is 31.
					progressBarCtlTable.Properties.Maximum = ds.Tables.Count * 2 + 1;
					// The keys must be rewritten before saving, because rows are saved exactly as
					// they stand in the data set.
					EditAccountBookKey(ds);
					SaveData(ds);
					CYDETOR.Application.AppMessage.ShowInformationMessage("Data have been saved.");
				}
				reader.Close();
			}
			catch (IOException err) {
				CYDETOR.Application.AppMessage.ShowErrorMessage(err.Message);
				return;
			}
			catch (XmlException err) {
				CYDETOR.Application.AppMessage.ShowErrorMessage(err.Message);
				return;
			}
			catch (CYDETOR.Application.AppException err) {
				CYDETOR.Application.AppMessage.ShowErrorMessage(err.Message);
				return;
			}
			finally {
				Cursor.Current = co;
			}
		}

		/// <summary>
		/// Tables without an AccountBookKey column are left unchanged but still count a progress
		/// step.
		/// </summary>
		private void EditAccountBookKey(DataSet ds) {
			foreach (DataTable dt in ds.Tables) {
				UpdateSaveTableProgressBar(string.Format("Update key for table {0}", dt.TableName), 1);
				if (dt.Columns.Contains("AccountBookKey")) {
					foreach (DataRow dr in dt.Rows)
						dr["AccountBookKey"] = myAccountBookKey;
				}
			}
		}

		/// <summary>
		/// Every delete, insert and the profile update share one transaction, and Commit is reached
		/// only if every step before it succeeds.
		/// </summary>
		private void SaveData(DataSet ds) {
			using (DBSetting dbSetting = myDBSetting.StartTransaction()) {
				SaveTable(dbSetting, ds, "AccType");
				SaveTable(dbSetting, ds, "AccGroup");
				SaveTable(dbSetting, ds, "FiscalYear");
				SaveTable(dbSetting, ds, "GLMast");
				SaveTable(dbSetting, ds, "AssetLink");
				SaveTable(dbSetting, ds, "Dept");
				SaveTable(dbSetting, ds, "Project");
				SaveTable(dbSetting, ds, "Budget");
				SaveTable(dbSetting, ds, "BudgetPBalance");
				SaveTable(dbSetting, ds, "OBalance");
				SaveTable(dbSetting, ds, "PBalance");
				SaveTable(dbSetting, ds, "GLDTL");

				//Stock
				SaveTable(dbSetting, ds, "StockSet");
				SaveTable(dbSetting, ds, "StockPBalance");

				// Only the first StartPeriod row is read; without one, the fields keep their
				// current values.
				if ((ds.Tables.Contains("StartPeriod")) && ds.Tables["StartPeriod"].Rows.Count > 0) {
					DataRow dr = ds.Tables["StartPeriod"].Rows[0];
					myActualDataStartPeriod = CYDETOR.Data.Convert.ToInt32(dr["ActualDataStartPeriod"]);
					string lastUpdatedData = dr["LastUpdatedData"].ToString();
					myFiscalYearStartPeriod = CYDETOR.Data.Convert.ToInt32(dr["FiscalYearStartPeriod"]);
					this.myCurrencyDecimal = CYDETOR.Data.Convert.ToInt16(dr["CurrencyDecimal"]);
					this.myUseLiveStockBalance = dr["UseLiveStockBalance"].ToString();
					this.myUseBankerRounding = dr["UseBankerRounding"].ToString();
                    this.myOpeningBalanceInYTD = dr["OpeningBalanceInYTD"].ToString();
					this.myBalanceStockAccountNo = dr["BalanceStockAccountNo"].ToString();
					myIsFinancialReport = dr["IsFinancialReport"].ToString();
					// CurrencyCode is optional in the file; when it is missing, the field keeps
					// its current value.
					if (dr.Table.Columns.Contains("CurrencyCode"))
						myCurrencyCode = dr["CurrencyCode"].ToString();

					// The timestamp is parsed by fixed positions in the layout yyyy-MM-dd
					// HH:mm:ss, so the separators are never checked and the string needs at least
					// 19 characters.
					Int16 cYear = CYDETOR.Data.Convert.ToInt16(lastUpdatedData.Substring(0, 4));
					Int16 cMonth = CYDETOR.Data.Convert.ToInt16(lastUpdatedData.Substring(5, 2));
					Int16 cDay = CYDETOR.Data.Convert.ToInt16(lastUpdatedData.Substring(8, 2));
					Int16 cHour = CYDETOR.Data.Convert.ToInt16(lastUpdatedData.Substring(11, 2));
					Int16 cMin = CYDETOR.Data.Convert.ToInt16(lastUpdatedData.Substring(14, 2));
					Int16 cSec = CYDETOR.Data.Convert.ToInt16(lastUpdatedData.Substring(17, 2));
					myLastUpdatedData = new DateTime(cYear, cMonth, cDay, cHour, cMin, cSec);
				}

				// The ? placeholders bind by position to the array that follows, ending with the
				// account book key. The statement also sets UseLiveDB to 'F' and nulls the live
				// server, password and database fields.
				dbSetting.ExecuteNonQuery(@"Update ConsolidateProfile Set ActualDataStartPeriod=?, LastUpdatedData=?, UseLiveDB='F', FiscalYearStartPeriod=?, 
				CurrencyDecimal=?, UseLiveStockBalance=?, UseBankerRounding=?, OpeningBalanceInYTD=?, BalanceStockAccountNo=?, IsFinancialReport=?, CurrencyCode=?, 
				LiveDBServerName=Null, LiveDBPassword=Null, LiveDBDatabaseName=Null WHERE AccountBookKey=?", 
					new object[] { myActualDataStartPeriod, myLastUpdatedData, myFiscalYearStartPeriod, myCurrencyDecimal, myUseLiveStockBalance, 
					myUseBankerRounding, myOpeningBalanceInYTD, myBalanceStockAccountNo, myIsFinancialReport, myCurrencyCode, myAccountBookKey });
				
				dbSetting.Commit();
			}
		}

        /// <summary>
        /// Rows for this key are deleted before anything else, so unchecking the GLDTL option still
        /// clears that table for the key. The source table in the data set is named "Table" plus
        /// the database table name.
        /// </summary>
        private void SaveTable(DBSetting dbSetting, DataSet ds, string tableName) {
			UpdateSaveTableProgressBar(string.Format("Save table {0}", tableName), 1);
			dbSetting.ExecuteNonQuery(string.Format("Delete FROM {0} WHERE AccountBookKey=?", tableName), new object[] { myAccountBookKey });
			if (tableName == "GLDTL" && !this.chkedtIncludeGLDTL.Checked) {
				return;
			}
			if (ds.Tables.Contains("Table" + tableName)) {
				// Columns that the database has but the file lacks are added with the database's
				// types, so existing rows get DBNull in them before the save.
				foreach (DataColumn dc in dbSetting.GetSchema(string.Format("SELECT * FROM {0}", tableName)).Columns) {
					if (!ds.Tables["Table" + tableName].Columns.Contains(dc.ColumnName))
						ds.Tables["Table" + tableName].Columns.Add(dc.ColumnName, dc.DataType);
				}
				dbSetting.SimpleSaveDataTable(ds.Tables["Table" + tableName], string.Format("SELECT * FROM {0}", tableName));
			}
		}

		/// <summary>
		/// The percentage is computed in integer arithmetic before it is converted to decimal, so
		/// it truncates: position 7 of 31 gives 700 / 31 = 22 %. DoEvents lets the labels repaint
		/// during the synchronous load.
		/// </summary>
		private void UpdateSaveTableProgressBar(string action, int count) {
			this.lblTableStatus.Text = action;
			progressBarCtlTable.Position = progressBarCtlTable.Position + count;
			decimal percentage = Math.Abs(progressBarCtlTable.Position * 100 / progressBarCtlTable.Properties.Maximum);
			this.lblTablePercentage.Text = percentage.ToString() + " %";
			System.Windows.Forms.Application.DoEvents();
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls inside one borderless panel from resources and wires the three
		/// button handlers. Load carries DialogResult OK and Close carries Cancel, so when the form
		/// is shown modally, either button closes it after its handler runs, including after a
		/// failed load.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XtraFormLoadDB));
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.chkedtIncludeGLDTL = new DevExpress.XtraEditors.CheckEdit();
			this.sBtnClose = new DevExpress.XtraEditors.SimpleButton();
			this.lblTablePercentage = new DevExpress.XtraEditors.LabelControl();
			this.lblTableStatus = new DevExpress.XtraEditors.LabelControl();
			this.progressBarCtlTable = new DevExpress.XtraEditors.ProgressBarControl();
			this.sBtnLoadDb = new DevExpress.XtraEditors.SimpleButton();
			this.txtedtFilename = new DevExpress.XtraEditors.TextEdit();
			this.sBtnBrowse = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeGLDTL.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.progressBarCtlTable.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtFilename.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// panelControl1
			// 
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.chkedtIncludeGLDTL);
			this.panelControl1.Controls.Add(this.sBtnClose);
			this.panelControl1.Controls.Add(this.lblTablePercentage);
			this.panelControl1.Controls.Add(this.lblTableStatus);
			this.panelControl1.Controls.Add(this.progressBarCtlTable);
			this.panelControl1.Controls.Add(this.sBtnLoadDb);
			this.panelControl1.Controls.Add(this.txtedtFilename);
			this.panelControl1.Controls.Add(this.sBtnBrowse);
			this.panelControl1.Name = "panelControl1";
			// 
			// chkedtIncludeGLDTL
			// 
			resources.ApplyResources(this.chkedtIncludeGLDTL, "chkedtIncludeGLDTL");
			this.chkedtIncludeGLDTL.Name = "chkedtIncludeGLDTL";
			this.chkedtIncludeGLDTL.Properties.AccessibleDescription = resources.GetString("chkedtIncludeGLDTL.Properties.AccessibleDescription");
			this.chkedtIncludeGLDTL.Properties.AccessibleName = resources.GetString("chkedtIncludeGLDTL.Properties.AccessibleName");
			this.chkedtIncludeGLDTL.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtIncludeGLDTL.Properties.AutoHeight")));
			this.chkedtIncludeGLDTL.Properties.Caption = resources.GetString("chkedtIncludeGLDTL.Properties.Caption");
			this.chkedtIncludeGLDTL.Properties.DisplayValueChecked = resources.GetString("chkedtIncludeGLDTL.Properties.DisplayValueChecked");
			this.chkedtIncludeGLDTL.Properties.DisplayValueGrayed = resources.GetString("chkedtIncludeGLDTL.Properties.DisplayValueGrayed");
			this.chkedtIncludeGLDTL.Properties.DisplayValueUnchecked = resources.GetString("chkedtIncludeGLDTL.Properties.DisplayValueUnchecked");
			// 
			// sBtnClose
			// 
			resources.ApplyResources(this.sBtnClose, "sBtnClose");
			this.sBtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.sBtnClose.Name = "sBtnClose";
			this.sBtnClose.Click += new System.EventHandler(this.sBtnClose_Click);
			// 
			// lblTablePercentage
			// 
			resources.ApplyResources(this.lblTablePercentage, "lblTablePercentage");
			this.lblTablePercentage.Name = "lblTablePercentage";
			// 
			// lblTableStatus
			// 
			resources.ApplyResources(this.lblTableStatus, "lblTableStatus");
			this.lblTableStatus.Name = "lblTableStatus";
			// 
			// progressBarCtlTable
			// 
			resources.ApplyResources(this.progressBarCtlTable, "progressBarCtlTable");
			this.progressBarCtlTable.Name = "progressBarCtlTable";
			this.progressBarCtlTable.Properties.AccessibleDescription = resources.GetString("progressBarCtlTable.Properties.AccessibleDescription");
			this.progressBarCtlTable.Properties.AccessibleName = resources.GetString("progressBarCtlTable.Properties.AccessibleName");
			this.progressBarCtlTable.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("progressBarCtlTable.Properties.Appearance.GradientMode")));
			this.progressBarCtlTable.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("progressBarCtlTable.Properties.Appearance.Image")));
			this.progressBarCtlTable.Properties.AppearanceDisabled.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("progressBarCtlTable.Properties.AppearanceDisabled.GradientMode")));
			this.progressBarCtlTable.Properties.AppearanceDisabled.Image = ((System.Drawing.Image)(resources.GetObject("progressBarCtlTable.Properties.AppearanceDisabled.Image")));
			this.progressBarCtlTable.Properties.AppearanceFocused.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("progressBarCtlTable.Properties.AppearanceFocused.GradientMode")));
			this.progressBarCtlTable.Properties.AppearanceFocused.Image = ((System.Drawing.Image)(resources.GetObject("progressBarCtlTable.Properties.AppearanceFocused.Image")));
			this.progressBarCtlTable.Properties.AppearanceReadOnly.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("progressBarCtlTable.Properties.AppearanceReadOnly.GradientMode")));
			this.progressBarCtlTable.Properties.AppearanceReadOnly.Image = ((System.Drawing.Image)(resources.GetObject("progressBarCtlTable.Properties.AppearanceReadOnly.Image")));
			this.progressBarCtlTable.Properties.AutoHeight = ((bool)(resources.GetObject("progressBarCtlTable.Properties.AutoHeight")));
			// 
			// sBtnLoadDb
			// 
			resources.ApplyResources(this.sBtnLoadDb, "sBtnLoadDb");
			this.sBtnLoadDb.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.sBtnLoadDb.Name = "sBtnLoadDb";
			this.sBtnLoadDb.Click += new System.EventHandler(this.sBtnLoadDb_Click);
			// 
			// txtedtFilename
			// 
			resources.ApplyResources(this.txtedtFilename, "txtedtFilename");
			this.txtedtFilename.Name = "txtedtFilename";
			this.txtedtFilename.Properties.AccessibleDescription = resources.GetString("txtedtFilename.Properties.AccessibleDescription");
			this.txtedtFilename.Properties.AccessibleName = resources.GetString("txtedtFilename.Properties.AccessibleName");
			this.txtedtFilename.Properties.AutoHeight = ((bool)(resources.GetObject("txtedtFilename.Properties.AutoHeight")));
			this.txtedtFilename.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtedtFilename.Properties.Mask.AutoComplete")));
			this.txtedtFilename.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtedtFilename.Properties.Mask.BeepOnError")));
			this.txtedtFilename.Properties.Mask.EditMask = resources.GetString("txtedtFilename.Properties.Mask.EditMask");
			this.txtedtFilename.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtedtFilename.Properties.Mask.IgnoreMaskBlank")));
			this.txtedtFilename.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtedtFilename.Properties.Mask.MaskType")));
			this.txtedtFilename.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtedtFilename.Properties.Mask.PlaceHolder")));
			this.txtedtFilename.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtedtFilename.Properties.Mask.SaveLiteral")));
			this.txtedtFilename.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtedtFilename.Properties.Mask.ShowPlaceHolders")));
			this.txtedtFilename.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtedtFilename.Properties.Mask.UseMaskAsDisplayFormat")));
			this.txtedtFilename.Properties.NullValuePrompt = resources.GetString("txtedtFilename.Properties.NullValuePrompt");
			this.txtedtFilename.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtedtFilename.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// sBtnBrowse
			// 
			resources.ApplyResources(this.sBtnBrowse, "sBtnBrowse");
			this.sBtnBrowse.Name = "sBtnBrowse";
			this.sBtnBrowse.Click += new System.EventHandler(this.sBtnBrowse_Click);
			// 
			// XtraFormLoadDB
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.panelControl1);
			this.MaximizeBox = false;
			this.Name = "XtraFormLoadDB";
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.panelControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeGLDTL.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.progressBarCtlTable.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtFilename.Properties)).EndInit();
			this.ResumeLayout(false);

		}
	}
}

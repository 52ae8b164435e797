/*
 * Shows a cash flow forecast as a master-detail grid of period columns and sends the same data to
 * report preview, print and design. The constructor fills the frequency list, restores the saved
 * criteria and sets up access rights. Each inquiry then copies the filter controls into the
 * helper's Criteria, rebuilds the grid columns, runs the helper's query and binds its MasterTable.
 * Preview and print reuse that result, and run an inquiry first if the grid has never been bound.
 * Closing the form saves the helper's settings.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraGrid.Views.BandedGrid;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Report;
using CYDETOR.Application;
using CYDETOR.TelroNex.CommonForms;

namespace CYDETOR.TelroNex.GL.CashFlowForecast {
	[SingleInstanceThreadForm]
	public class FormCashFlowForecast: DevExpress.XtraEditors.XtraForm {
		#region Private Variables
        /// <summary>
        /// Connection settings. They are handed to the helper, the print and preview buttons, the
        /// activity log and each sub form opened from this window.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting;
        private CashFlowForecast myCashFlowForecast;
        /// <summary>
        /// Holds the criteria, the inquiry result and the report options that every handler here
        /// reads or updates. It is set to null when the form closes.
        /// </summary>
        private CashFlowForecastFormHelper myFormHelper;
        private DateEdit myFromDateEdit;
        private CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSetting;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication; 
        #endregion

        #region Controls
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
        private DevExpress.XtraBars.BarButtonItem barReportOptions;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDetail;
        private DevExpress.XtraGrid.Views.Grid.GridView gvMaster;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.GroupControl gbFilter;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.GroupControl gbReport;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraEditors.ComboBoxEdit cbFrequency;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.DateEdit dateEditFrom;
        private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria;
        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.SimpleButton sbtnExpenses;
        private DevExpress.XtraEditors.SimpleButton sbtnARForecastDueDate;
        private DevExpress.XtraEditors.SimpleButton sbtnAPForecastDueDate;
        private DevExpress.XtraEditors.MemoEdit memoEditCriteria;
        private DevExpress.XtraEditors.ComboBoxEdit cbColumn;
        private DevExpress.XtraEditors.SimpleButton sbtnAdjustment;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraGrid.GridControl gctrReport;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private CYDETOR.TelroNex.Controls.PrintButton printButton1;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton1;
        private DevExpress.XtraEditors.CheckEdit chkedtShowZeroForecast;
        #endregion

        #region Codes | Constructor

        /// <summary>
        /// The Frequency items are added in enum order and two entries are removed. The positions
        /// left behind are what SelectedIndex means everywhere below: 0 through 5 are read as day,
        /// week, bi-week, month, quarter and year.
        /// </summary>
        public FormCashFlowForecast( CYDETOR.Data.DBSetting dbSetting ) {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent( this );
            
            this.cbFrequency.Properties.Items.Clear();
            this.cbFrequency.Properties.Items.AddRange( Localization.Localizer.GetEnumStrings( typeof( Frequency ) ) );
            this.cbFrequency.Properties.Items.Remove( Localization.Localizer.GetString( Frequency.OneTime ) );
            this.cbFrequency.Properties.Items.Remove( Localization.Localizer.GetString( Frequency.HalfYearly ) );
            
            previewButton1.ReportType = "Cash Flow Forecast";
            previewButton1.SetDBSetting( dbSetting );

            printButton1.ReportType = "Cash Flow Forecast";
            printButton1.SetDBSetting( dbSetting );

            myDBSetting = dbSetting;
            myFormHelper = CashFlowForecastFormHelper.Create( myDBSetting );
            myCashFlowForecast = CashFlowForecast.Create( this.myDBSetting );
            myGeneralSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate( myDBSetting );
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate( dbSetting );

            // Today is set before InitializeSettings runs, so the stored FromDate starts as today
            // and not as a saved value.
            dateEditFrom.DateTime = DateTime.Today;
            // Design Report stays disabled until the first inquiry has built columns and data.
            this.barBtnDesignReport.Enabled = false;
            
			this.InitializeUserControls();
			this.InitializeSettings();
			this.InitializeFormControl();
            RefreshDesignReport();
            GridViewUtils.SetEvenOddRowAppearance( gvMaster );
            GridViewUtils.SetEvenOddRowAppearanceForDetailView( this.gvDetail );
            // Registers RefreshDesignReport so that the menu item's visibility follows later
            // access-right changes, not only the check done just above.
            this.myUserAuthentication.AccessRight.AddListener( new CYDETOR.TelroNex.Authentication.AccessRightListenerDelegate( RefreshDesignReport ), this );
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic( this.panelHeader1, "Advanced_Financial_Report.htm" );
            
            CYDETOR.TelroNex.ActivityStream.Activity.Log( this.myDBSetting, "", 0, 0, CYDETOR.Localization.Localizer.GetString( CashFlowForecastStringId.OpenedCashFlowForecastWindow, this.myUserAuthentication.LoginUserID ), "" );
		}

        /// <summary>
        /// Restores the controls from the saved criteria. The frequency is written as a plain int
        /// index, which the inquiry later casts back to Frequency, so both directions use the same
        /// index mapping.
        /// </summary>
        private void InitializeUserControls() {
            chkedtShowCriteria.Checked = myFormHelper.Criteria.IsShowCriteria;
            myFromDateEdit = dateEditFrom;
            cbFrequency.SelectedIndex = ( int )myFormHelper.Criteria.FrequencyOption;
            chkedtShowZeroForecast.Checked = this.myFormHelper.Criteria.ShowZeroForecast;
        }

		private void InitializeSettings() {
			chkedtShowCriteria.Checked = myFormHelper.Criteria.IsShowCriteria;			
			myFormHelper.Criteria.IsShowCriteria = chkedtShowCriteria.Checked;
			myFormHelper.Criteria.FromDate = dateEditFrom.DateTime.Date;
		}

        /// <summary>
        /// Registers Column0 through Column9 as currency fields and the from-date editor as a date
        /// field, then applies that setup to the form's controls. Ten columns is the most the
        /// period grid can use.
        /// </summary>
        private void InitializeFormControl() {
            FormControlUtil formControlUtil = new FormControlUtil( myDBSetting, false );
            formControlUtil.AddField( "Column0", "Currency" );
            formControlUtil.AddField( "Column1", "Currency" );
            formControlUtil.AddField( "Column2", "Currency" );
            formControlUtil.AddField( "Column3", "Currency" );
            formControlUtil.AddField( "Column4", "Currency" );
            formControlUtil.AddField( "Column5", "Currency" );
            formControlUtil.AddField( "Column6", "Currency" );
            formControlUtil.AddField( "Column7", "Currency" );
            formControlUtil.AddField( "Column8", "Currency" );
            formControlUtil.AddField( "Column9", "Currency" );
            formControlUtil.SetupRepositoryItem( this.dateEditFrom.Properties, "Date" );
            formControlUtil.InitControls(this);
        }
		#endregion

        #region GUI Events
        /// <summary>
        /// The order matters here: criteria are copied from the controls, the columns are rebuilt,
        /// and only then is the query run and the grid bound. This way the captions and the data
        /// come from the same frequency and column count.
        /// </summary>
        private void sbtnInquiry_Click(object sender, EventArgs e) {
            Cursor currentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            this.printButton1.Enabled = true;
            this.barBtnDesignReport.Enabled = true;
            this.previewButton1.Enabled = true;
            this.sbtnToggleOptions.Enabled = true;

            // A cleared date editor gives null or DBNull, and no period boundaries can be worked
            // out without a date, so the inquiry stops here.
            if ( dateEditFrom.EditValue == null || dateEditFrom.EditValue == DBNull.Value ) {
                AppMessage.ShowErrorMessage(this, Localization.Localizer.GetString(CashFlowForecastStringId.ErrorMessage_SetDate));
                dateEditFrom.Focus();
                return;
            }

            this.myFormHelper.Criteria.IsShowCriteria = chkedtShowCriteria.Checked;
            this.myFormHelper.Criteria.FromDate = dateEditFrom.DateTime.Date;
            this.myFormHelper.Criteria.FrequencyOption = ( Frequency )cbFrequency.SelectedIndex;
            // cbColumn holds the number of period columns. Its text is converted to an int that is
            // used both as the criteria value and as the loop bound in BuildGridColumn.
            this.myFormHelper.Criteria.NoOfColumn = CYDETOR.Data.Convert.ToInt32( cbColumn.EditValue );
            this.myFormHelper.Criteria.ShowZeroForecast = chkedtShowZeroForecast.Checked;

            
            BuildGridColumn();
            // This runs again because BuildGridColumn has just cleared and recreated every grid
            // column, and the currency setup has to reach the new columns too.
            InitializeFormControl();
            myFormHelper.Inquire( dateEditFrom, CYDETOR.Data.Convert.ToInt32( cbColumn.EditValue ) );
            this.gctrReport.DataSource = myFormHelper.MasterTable;
			CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvMaster);
			memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;
			System.Windows.Forms.FormUtils.SetZawgyiFont( this );
            CYDETOR.TelroNex.ActivityStream.Activity.Log( this.myDBSetting, "", 0, 0, CYDETOR.Localization.Localizer.GetString( CashFlowForecastStringId.InquiredCashFlowForecast, this.myUserAuthentication.LoginUserID ), "" );

            Cursor.Current = currentCursor;
		}

		/// <summary>
		/// Shows or hides the criteria panel and switches the button caption to match the new
		/// state.
		/// </summary>
		private void sbtnToggleOptions_Click(object sender, EventArgs e) {
			panelCriteria.Visible = !panelCriteria.Visible;
			if ( panelCriteria.Visible ) {
                sbtnToggleOptions.Text = Localization.Localizer.GetString( CashFlowForecastStringId.Code_HideOptions );
			} else {
                sbtnToggleOptions.Text = Localization.Localizer.GetString( CashFlowForecastStringId.Code_ShowOptions );
			}
		}

		private void sbtnClose_Click(object sender, EventArgs e) {
			this.Close();
		}

		/// <summary>
		/// KeyPreview is set on the form, so these function keys reach it even while a child
		/// control has focus. Each key acts only if its button is enabled, so a disabled action is
		/// never triggered by the keyboard.
		/// </summary>
		private void FormCashFlowForecast_KeyDown(object sender, KeyEventArgs e) {
			if ( e.KeyCode == Keys.F9 ) {
				if ( sbtnInquiry.Enabled ) {
					sbtnInquiry.PerformClick();
				}
			} else if ( e.KeyCode == Keys.F8 ) {
				if ( this.previewButton1.Enabled ) {
					previewButton1.PerformClick();
				}
			} else if ( e.KeyCode == Keys.F7 ) {
				if ( this.printButton1.Enabled ) {
					printButton1.PerformClick();
				}
			} else if ( e.KeyCode == Keys.F6 ) {
				if ( sbtnToggleOptions.Enabled ) { 
					sbtnToggleOptions.PerformClick();
				}
			}
		}
		#endregion

		#region Design Report & Report Option Event
		/// <summary>
		/// Each of these buttons opens a modal editor on the same database. The using block
		/// disposes it after ShowDialog returns.
		/// </summary>
		private void sbtnAdjustment_Click(object sender, System.EventArgs e) {
            using (FormAdjustment form = new FormAdjustment(this.myDBSetting)) {
            	form.ShowDialog();
        	}
        }

        private void sbtnExpenses_Click(object sender, System.EventArgs e) {
            using (FormExpenses form = new FormExpenses(this.myDBSetting)) {
            	form.ShowDialog();
        	}
        }

        private void sbtnARForecastDueDate_Click(object sender, System.EventArgs e) {
            using (FormARForecastDueDate form = new FormARForecastDueDate(this.myDBSetting)) {
            	form.ShowDialog();
        	}
        }

        private void sbtnAPForecastDueDate_Click(object sender, System.EventArgs e) {
            using (FormAPForecastDueDate form = new FormAPForecastDueDate(this.myDBSetting)) {
            	form.ShowDialog();
        	}
        }

        private void barDesignReport_ItemClick( object sender, ItemClickEventArgs e ) {
            // The show-criteria flag is pushed first, so the designer sees the checkbox's current
            // state and not the one from the last inquiry.
            this.myFormHelper.Criteria.IsShowCriteria = chkedtShowCriteria.Checked;
            this.myFormHelper.DesignReport();
        }

        private void barReportOptions_ItemClick( object sender, ItemClickEventArgs e ) {
            // The options are saved once the dialog returns, whatever the user did in it.
            CYDETOR.TelroNex.CommonForms.FormBasicReportOption.ShowReportOption( this.myFormHelper.ReportOption );
            this.myFormHelper.SaveReportOption();
        }

        #endregion

        #region Codes
        /// <summary>
        /// Builds the same period columns on both views. The master view has Section before them
        /// and the detail view has Name and CompanyName, so each detail index is one higher than
        /// the master one. With N columns chosen, Column0 gets a "current period" caption and
        /// Column1 to Column(N-1) get formatted boundary dates. For example, with N=3 and a monthly
        /// frequency, the captions are current month, the first of next month and the first of the
        /// month after that.
        /// </summary>
        private void BuildGridColumn() {

            this.gvMaster.Columns.Clear();
            this.gvDetail.Columns.Clear();

            GridColumn col = new GridColumn();

            col.FieldName = "Section";
            col.Caption = Localization.Localizer.GetString( CashFlowForeCastString.Section );
            col.VisibleIndex = 0;

            this.gvMaster.Columns.Add( col );

            col = new GridColumn();
            col.FieldName = "Name";
            col.Caption = Localization.Localizer.GetString( CashFlowForeCastString.Name );
            col.VisibleIndex = 0;
            this.gvDetail.Columns.Add( col );

            col = new GridColumn();
            col.FieldName = "CompanyName";
            col.Caption = Localization.Localizer.GetString( CashFlowForeCastString.CompanyName );
            col.VisibleIndex = 1;
            this.gvDetail.Columns.Add( col );

            string colName = "";
            // Picks the caption for Column0 from the frequency index. An index outside 0 to 5
            // leaves the caption empty.
            if (cbFrequency.SelectedIndex == 0) {
                colName = Localization.Localizer.GetString(CashFlowForecastStringId.CurrentDay);
            } else if (cbFrequency.SelectedIndex == 1) {
                colName = Localization.Localizer.GetString(CashFlowForecastStringId.CurrentWeek);
            } else if (cbFrequency.SelectedIndex == 2) {
                colName = Localization.Localizer.GetString(CashFlowForecastStringId.CurrentBiWeek);
            } else if (cbFrequency.SelectedIndex == 3) {
                colName = Localization.Localizer.GetString(CashFlowForecastStringId.CurrentMonth);
            } else if (cbFrequency.SelectedIndex == 4) {
                colName = Localization.Localizer.GetString(CashFlowForecastStringId.CurrentQuarter);
            } else if (cbFrequency.SelectedIndex == 5) {
                colName = Localization.Localizer.GetString(CashFlowForecastStringId.CurrentYear);
            }

            col = new GridColumn();
            col.FieldName = "Column0";
            col.Caption = colName;
            col.VisibleIndex = 1;
            this.gvMaster.Columns.Add( col );

            col = new GridColumn();
            col.FieldName = "Column0";
            col.Caption = colName;
            col.VisibleIndex = 2;
            this.gvDetail.Columns.Add( col );

            // The loop starts at 1 because Column0 was added above, which gives N columns in
            // total.
            for ( int i = 1; i < CYDETOR.Data.Convert.ToInt32( cbColumn.EditValue ); i++ ) {
                col = new GridColumn();
                col.FieldName = "Column" + i.ToString();
                col.Caption = myGeneralSetting.FormatDate( CalculateDateByFrequency( i ) );
                col.VisibleIndex = i + 1;

                this.gvMaster.Columns.Add( col );

                col = new GridColumn();
                col.FieldName = "Column" + i.ToString();
                col.Caption = myGeneralSetting.FormatDate( CalculateDateByFrequency( i ) );
                col.VisibleIndex = i + 2;

                this.gvDetail.Columns.Add( col );
            }
        }

        /// <summary>
        /// Returns the start date of period column columnNo. It takes the first boundary from
        /// GetNextDate and adds (columnNo - 1) steps of the chosen frequency, so column 1 is the
        /// boundary itself. For example, weekly from a Wednesday: the boundary is the Sunday four
        /// days later, column 2 is seven days after it and column 3 is fourteen days after it. An
        /// unmatched index returns DateTime.MinValue.
        /// </summary>
        private DateTime CalculateDateByFrequency( int columnNo ) {
            //Daily
            if ( cbFrequency.SelectedIndex == 0 ) {
                return GetNextDate().AddDays( (columnNo - 1) );
            }
            //Weekly
            else if ( cbFrequency.SelectedIndex == 1 ) {
                return GetNextDate().AddDays( (columnNo - 1) * 7 );
            }
            //Bi-Weekly
            else if ( cbFrequency.SelectedIndex == 2 ) {
                return GetNextDate().AddDays( (columnNo - 1) * 14 );
            }
            //Monthly
            else if ( cbFrequency.SelectedIndex == 3 ) {
                return GetNextDate().AddMonths( (columnNo - 1) );
            }
            //Quarterly
            else if ( cbFrequency.SelectedIndex == 4 ) {
                return GetNextDate().AddMonths((columnNo - 1) * 3);
            }
            //Half Yearly
            else if (cbFrequency.SelectedIndex == 7) {
                return GetNextDate().AddMonths((columnNo - 1) * 6);
            }
            //Yearly
            else if ( cbFrequency.SelectedIndex == 5 ) {
                return GetNextDate().AddYears( (columnNo - 1) );
            } else {
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Finds the first period boundary that falls strictly after the from-date. Daily gives the
        /// next day. Weekly gives the coming Sunday, and a Sunday itself moves a full week ahead.
        /// Bi-weekly gives the Sunday one week after that. Monthly gives the first of the next
        /// month. Quarterly gives the next of 1 April, 1 July, 1 October or 1 January. Yearly gives
        /// 1 January of the next year. Any other index returns the from-date unchanged.
        /// </summary>
        private DateTime GetNextDate() {
            if ( cbFrequency.SelectedIndex == 0 ) {
                return dateEditFrom.DateTime.AddDays( 1 );
            } else if ( cbFrequency.SelectedIndex == 1 ) {
                // Each weekday's offset lands on a Sunday: Monday plus 6, Saturday plus 1. Sunday
                // uses 7 so the result is never the from-date itself.
                if ( dateEditFrom.DateTime.DayOfWeek == DayOfWeek.Monday ) {
                    return dateEditFrom.DateTime.AddDays( 6 );
                } else if ( dateEditFrom.DateTime.DayOfWeek == DayOfWeek.Tuesday ) {
                    return dateEditFrom.DateTime.AddDays( 5 );
                } else if ( dateEditFrom.DateTime.DayOfWeek == DayOfWeek.Wednesday ) {
                    return dateEditFrom.DateTime.AddDays( 4 );
                } else if ( dateEditFrom.DateTime.DayOfWeek == DayOfWeek.Thursday ) {
                    return dateEditFrom.DateTime.AddDays( 3 );
                } else if ( dateEditFrom.DateTime.DayOfWeek == DayOfWeek.Friday ) {
                    return dateEditFrom.DateTime.AddDays( 2 );
                } else if ( dateEditFrom.DateTime.DayOfWeek == DayOfWeek.Saturday ) {
                    return dateEditFrom.DateTime.AddDays( 1 );
                } else if ( dateEditFrom.DateTime.DayOfWeek == DayOfWeek.Sunday ) {
                    return dateEditFrom.DateTime.AddDays( 7 );
                }
            } else if ( cbFrequency.SelectedIndex == 2 ) {
                // These are the weekly offsets plus seven days, which lands on the Sunday of the
                // following week.
                if ( dateEditFrom.DateTime.DayOfWeek == DayOfWeek.Monday ) {
                    return dateEditFrom.DateTime.AddDays( 13 );
                } else if ( dateEditFrom.DateTime.DayOfWeek == DayOfWeek.Tuesday ) {
                    return dateEditFrom.DateTime.AddDays( 12 );
                } else if ( dateEditFrom.DateTime.DayOfWeek == DayOfWeek.Wednesday ) {
                    return dateEditFrom.DateTime.AddDays( 11 );
                } else if ( dateEditFrom.DateTime.DayOfWeek == DayOfWeek.Thursday ) {
                    return dateEditFrom.DateTime.AddDays( 10 );
                } else if ( dateEditFrom.DateTime.DayOfWeek == DayOfWeek.Friday ) {
                    return dateEditFrom.DateTime.AddDays( 9 );
                } else if ( dateEditFrom.DateTime.DayOfWeek == DayOfWeek.Saturday ) {
                    return dateEditFrom.DateTime.AddDays( 8 );
                } else if ( dateEditFrom.DateTime.DayOfWeek == DayOfWeek.Sunday ) {
                    return dateEditFrom.DateTime.AddDays( 14 );
                }
            } else if ( cbFrequency.SelectedIndex == 3 ) {
                // Adding a month and then taking day 1 avoids month-length problems. A from-date
                // on the 31st still gives the first of the next month.
                DateTime NextMonth = dateEditFrom.DateTime.AddMonths( 1 );
                return new DateTime( NextMonth.Year, NextMonth.Month, 1 );
            } else if ( cbFrequency.SelectedIndex == 4 ) {
                // The comparisons include the time of day. A from-date exactly on a quarter start
                // is not earlier than that start, so it moves on to the following quarter.
                if ( dateEditFrom.DateTime < new DateTime( dateEditFrom.DateTime.Year, 4, 1 ) ) {
                    return new DateTime( dateEditFrom.DateTime.Year, 4, 1 );
                } else if ( dateEditFrom.DateTime < new DateTime( dateEditFrom.DateTime.Year, 7, 1 ) ) {
                    return new DateTime( dateEditFrom.DateTime.Year, 7, 1 );
                } else if ( dateEditFrom.DateTime < new DateTime( dateEditFrom.DateTime.Year, 10, 1 ) ) {
                    return new DateTime( dateEditFrom.DateTime.Year, 10, 1 );
                } else if ( dateEditFrom.DateTime < new DateTime( dateEditFrom.DateTime.Year + 1, 1, 1 ) ) {
                    return new DateTime( dateEditFrom.DateTime.Year + 1, 1, 1 );
                }
            } else if ( cbFrequency.SelectedIndex == 5 ) {
                return new DateTime( dateEditFrom.DateTime.Year + 1, 1, 1 );
            }
            return dateEditFrom.DateTime;
        }

        /// <summary>
        /// Hides the Design Report item, rather than only disabling it, when the user lacks the
        /// report-design right.
        /// </summary>
        private void RefreshDesignReport() {
            bool isAccessible = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            this.barBtnDesignReport.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility( isAccessible );
        }
        #endregion

        #region Print | Preview

        /// <summary>
        /// The access check comes first, so without the preview right nothing is queried or shown.
        /// </summary>
        private void previewButton1_Preview( object sender, PrintEventArgs e ) {
            if ( !myUserAuthentication.AccessRight.IsAccessible( "GL_REPORT_CF_FORECAST_PREVIEW", this ) ) {
                return;
            }

            // If the grid has never been bound, an inquiry is run first using the current control
            // values, so there is data to report.
            if ( this.gctrReport.DataSource == null ) {
                this.sbtnInquiry.PerformClick();
            }

            this.myFormHelper.Criteria.IsShowCriteria = chkedtShowCriteria.Checked;
            Cursor currentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try {
                // The report gets its title, the names of the rights that control printing and
                // exporting from the preview, and the readable criteria text.
                ReportInfo reportInfo = new ReportInfo( CYDETOR.Localization.Localizer.GetString( CashFlowForeCastString.CashFlowForecastReport ), "GL_REPORT_CF_FORECAST_PRINT", "GL_REPORT_CF_FORECAST_EXPORT", this.myFormHelper.Criteria.ReadableText );
                // The cursor is restored in finally, so an exception from the report tool still
                // leaves a normal cursor.
                ReportTool.PreviewReport( "Cash Flow Forecast", this.myFormHelper.GetReportDesignerDataSource(), this.myDBSetting, true, false, this.myFormHelper.ReportOption, reportInfo );
            } finally {
                Cursor.Current = currentCursor;
            }
        }

        /// <summary>
        /// Follows the same steps as preview, checked against the print right and sent straight to
        /// the printer.
        /// </summary>
        private void printButton1_Print( object sender, PrintEventArgs e ) {
            if ( !myUserAuthentication.AccessRight.IsAccessible( "GL_REPORT_CF_FORECAST_PRINT", this ) ) {
                return;
            }

            if ( this.gctrReport.DataSource == null ) {
                this.sbtnInquiry.PerformClick();
            }

            this.myFormHelper.Criteria.IsShowCriteria = chkedtShowCriteria.Checked;
            Cursor currentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try {
                ReportInfo reportInfo = new ReportInfo( CYDETOR.Localization.Localizer.GetString( CashFlowForeCastString.CashFlowForecastReport ), "GL_REPORT_CF_FORECAST_PRINT", "GL_REPORT_CF_FORECAST_EXPORT", this.myFormHelper.Criteria.ReadableText );
                ReportTool.PrintReport( "Cash Flow Forecast", this.myFormHelper.GetReportDesignerDataSource(), this.myDBSetting, true, this.myFormHelper.ReportOption, reportInfo );
            } finally {
                Cursor.Current = currentCursor;
            }
        }

        #endregion

        /// <summary>
        /// Saves the helper's settings, including the criteria and options changed during the
        /// session. Any exception from the save is discarded so that closing always finishes.
        /// Nulling the helper turns a repeated call into a no-op.
        /// </summary>
        private void FormCashFlowForecast_FormClosed( object sender, FormClosedEventArgs e ) {
            if ( this.myFormHelper != null ) {
                try {
                    this.myFormHelper.SaveSetting();
                } catch { }
                this.myFormHelper = null;
            }
        }

        #region Designer
        protected override void Dispose( bool disposing ) {
            if ( disposing && components != null ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Builds the designer layout. gctrReport uses gvMaster as its main view and gvDetail as a
        /// child level tied to the relation name "MasterDetail", so detail rows appear only when
        /// the bound data has a relation with that name. Layout and captions come from the form's
        /// resources.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( FormCashFlowForecast ) );
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.gvDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gctrReport = new DevExpress.XtraGrid.GridControl();
            this.gvMaster = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
            this.gbReport = new DevExpress.XtraEditors.GroupControl();
            this.chkedtShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.sbtnAdjustment = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnExpenses = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnARForecastDueDate = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnAPForecastDueDate = new DevExpress.XtraEditors.SimpleButton();
            this.gbFilter = new DevExpress.XtraEditors.GroupControl();
            this.cbFrequency = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.cbColumn = new DevExpress.XtraEditors.ComboBoxEdit();
            this.dateEditFrom = new DevExpress.XtraEditors.DateEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.printButton1 = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton1 = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.memoEditCriteria = new DevExpress.XtraEditors.MemoEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager( this.components );
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
            this.barReportOptions = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.chkedtShowZeroForecast = new DevExpress.XtraEditors.CheckEdit();
            ( ( System.ComponentModel.ISupportInitialize )( this.gvDetail ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.gctrReport ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.gvMaster ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.panelCriteria ) ).BeginInit();
            this.panelCriteria.SuspendLayout();
            ( ( System.ComponentModel.ISupportInitialize )( this.gbReport ) ).BeginInit();
            this.gbReport.SuspendLayout();
            ( ( System.ComponentModel.ISupportInitialize )( this.chkedtShowCriteria.Properties ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.groupControl1 ) ).BeginInit();
            this.groupControl1.SuspendLayout();
            ( ( System.ComponentModel.ISupportInitialize )( this.gbFilter ) ).BeginInit();
            this.gbFilter.SuspendLayout();
            ( ( System.ComponentModel.ISupportInitialize )( this.cbFrequency.Properties ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.cbColumn.Properties ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.dateEditFrom.Properties.CalendarTimeProperties ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.dateEditFrom.Properties ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.panelControl2 ) ).BeginInit();
            this.panelControl2.SuspendLayout();
            ( ( System.ComponentModel.ISupportInitialize )( this.panelControl3 ) ).BeginInit();
            this.panelControl3.SuspendLayout();
            ( ( System.ComponentModel.ISupportInitialize )( this.xtraTabControl1 ) ).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            ( ( System.ComponentModel.ISupportInitialize )( this.memoEditCriteria.Properties ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.barManager1 ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.chkedtShowZeroForecast.Properties ) ).BeginInit();
            this.SuspendLayout();
            // 
            // gvDetail
            // 
            this.gvDetail.GridControl = this.gctrReport;
            this.gvDetail.Name = "gvDetail";
            this.gvDetail.OptionsBehavior.Editable = false;
            this.gvDetail.OptionsCustomization.AllowSort = false;
            this.gvDetail.OptionsView.ShowGroupPanel = false;
            // 
            // gctrReport
            // 
            resources.ApplyResources( this.gctrReport, "gctrReport" );
            this.gctrReport.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode1.LevelTemplate = this.gvDetail;
            gridLevelNode1.RelationName = "MasterDetail";
            this.gctrReport.LevelTree.Nodes.AddRange( new DevExpress.XtraGrid.GridLevelNode[] { gridLevelNode1 } );
            this.gctrReport.MainView = this.gvMaster;
            this.gctrReport.Name = "gctrReport";
            this.gctrReport.UseEmbeddedNavigator = true;
            this.gctrReport.ViewCollection.AddRange( new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gvMaster, this.gvDetail } );
            // 
            // gvMaster
            // 
            this.gvMaster.GridControl = this.gctrReport;
            this.gvMaster.Name = "gvMaster";
            this.gvMaster.OptionsBehavior.Editable = false;
            this.gvMaster.OptionsCustomization.AllowSort = false;
            // 
            // panelCriteria
            // 
            this.panelCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCriteria.Controls.Add( this.gbReport );
            this.panelCriteria.Controls.Add( this.groupControl1 );
            this.panelCriteria.Controls.Add( this.gbFilter );
            resources.ApplyResources( this.panelCriteria, "panelCriteria" );
            this.panelCriteria.Name = "panelCriteria";
            // 
            // gbReport
            // 
            this.gbReport.Controls.Add( this.chkedtShowCriteria );
            resources.ApplyResources( this.gbReport, "gbReport" );
            this.gbReport.Name = "gbReport";
            // 
            // chkedtShowCriteria
            // 
            resources.ApplyResources( this.chkedtShowCriteria, "chkedtShowCriteria" );
            this.chkedtShowCriteria.Name = "chkedtShowCriteria";
            this.chkedtShowCriteria.Properties.Caption = resources.GetString( "chkedtShowCriteria.Properties.Caption" );
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add( this.sbtnAdjustment );
            this.groupControl1.Controls.Add( this.sbtnExpenses );
            this.groupControl1.Controls.Add( this.sbtnARForecastDueDate );
            this.groupControl1.Controls.Add( this.sbtnAPForecastDueDate );
            resources.ApplyResources( this.groupControl1, "groupControl1" );
            this.groupControl1.Name = "groupControl1";
            // 
            // sbtnAdjustment
            // 
            resources.ApplyResources( this.sbtnAdjustment, "sbtnAdjustment" );
            this.sbtnAdjustment.Name = "sbtnAdjustment";
            this.sbtnAdjustment.Click += new System.EventHandler( this.sbtnAdjustment_Click );
            // 
            // sbtnExpenses
            // 
            resources.ApplyResources( this.sbtnExpenses, "sbtnExpenses" );
            this.sbtnExpenses.Name = "sbtnExpenses";
            this.sbtnExpenses.Click += new System.EventHandler( this.sbtnExpenses_Click );
            // 
            // sbtnARForecastDueDate
            // 
            resources.ApplyResources( this.sbtnARForecastDueDate, "sbtnARForecastDueDate" );
            this.sbtnARForecastDueDate.Name = "sbtnARForecastDueDate";
            this.sbtnARForecastDueDate.Click += new System.EventHandler( this.sbtnARForecastDueDate_Click );
            // 
            // sbtnAPForecastDueDate
            // 
            resources.ApplyResources( this.sbtnAPForecastDueDate, "sbtnAPForecastDueDate" );
            this.sbtnAPForecastDueDate.Name = "sbtnAPForecastDueDate";
            this.sbtnAPForecastDueDate.Click += new System.EventHandler( this.sbtnAPForecastDueDate_Click );
            // 
            // gbFilter
            // 
            this.gbFilter.Controls.Add( this.chkedtShowZeroForecast );
            this.gbFilter.Controls.Add( this.cbFrequency );
            this.gbFilter.Controls.Add( this.label4 );
            this.gbFilter.Controls.Add( this.cbColumn );
            this.gbFilter.Controls.Add( this.dateEditFrom );
            this.gbFilter.Controls.Add( this.label3 );
            this.gbFilter.Controls.Add( this.label1 );
            resources.ApplyResources( this.gbFilter, "gbFilter" );
            this.gbFilter.Name = "gbFilter";
            // 
            // cbFrequency
            // 
            resources.ApplyResources( this.cbFrequency, "cbFrequency" );
            this.cbFrequency.Name = "cbFrequency";
            this.cbFrequency.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton( ( ( DevExpress.XtraEditors.Controls.ButtonPredefines )( resources.GetObject( "cbFrequency.Properties.Buttons" ) ) ) ) } );
            this.cbFrequency.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // label4
            // 
            resources.ApplyResources( this.label4, "label4" );
            this.label4.Name = "label4";
            // 
            // cbColumn
            // 
            resources.ApplyResources( this.cbColumn, "cbColumn" );
            this.cbColumn.Name = "cbColumn";
            this.cbColumn.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton( ( ( DevExpress.XtraEditors.Controls.ButtonPredefines )( resources.GetObject( "cbColumn.Properties.Buttons" ) ) ) ) } );
            this.cbColumn.Properties.DropDownRows = 10;
            this.cbColumn.Properties.Items.AddRange( new object[] {
                resources.GetString( "cbColumn.Properties.Items" ),
                resources.GetString( "cbColumn.Properties.Items1" ),
                resources.GetString( "cbColumn.Properties.Items2" ),
                resources.GetString( "cbColumn.Properties.Items3" ),
                resources.GetString( "cbColumn.Properties.Items4" ),
                resources.GetString( "cbColumn.Properties.Items5" ),
                resources.GetString( "cbColumn.Properties.Items6" ),
                resources.GetString( "cbColumn.Properties.Items7" ),
                resources.GetString( "cbColumn.Properties.Items8" ),
                resources.GetString( "cbColumn.Properties.Items9" ) } );
            this.cbColumn.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // dateEditFrom
            // 
            resources.ApplyResources( this.dateEditFrom, "dateEditFrom" );
            this.dateEditFrom.Name = "dateEditFrom";
            this.dateEditFrom.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton( ( ( DevExpress.XtraEditors.Controls.ButtonPredefines )( resources.GetObject( "dateEditFrom.Properties.Buttons" ) ) ) ) } );
            this.dateEditFrom.Properties.CalendarTimeProperties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton( ( ( DevExpress.XtraEditors.Controls.ButtonPredefines )( resources.GetObject( "dateEditFrom.Properties.CalendarTimeProperties.Buttons" ) ) ) ) } );
            // 
            // label3
            // 
            resources.ApplyResources( this.label3, "label3" );
            this.label3.Name = "label3";
            // 
            // label1
            // 
            resources.ApplyResources( this.label1, "label1" );
            this.label1.Name = "label1";
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add( this.printButton1 );
            this.panelControl2.Controls.Add( this.previewButton1 );
            this.panelControl2.Controls.Add( this.sbtnClose );
            this.panelControl2.Controls.Add( this.sbtnToggleOptions );
            this.panelControl2.Controls.Add( this.sbtnInquiry );
            resources.ApplyResources( this.panelControl2, "panelControl2" );
            this.panelControl2.Name = "panelControl2";
            // 
            // printButton1
            // 
            resources.ApplyResources( this.printButton1, "printButton1" );
            this.printButton1.Name = "printButton1";
            this.printButton1.ReportType = "";
            this.printButton1.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler( this.printButton1_Print );
            // 
            // previewButton1
            // 
            resources.ApplyResources( this.previewButton1, "previewButton1" );
            this.previewButton1.Name = "previewButton1";
            this.previewButton1.ReportType = "";
            this.previewButton1.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler( this.previewButton1_Preview );
            // 
            // sbtnClose
            // 
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources( this.sbtnClose, "sbtnClose" );
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler( this.sbtnClose_Click );
            // 
            // sbtnToggleOptions
            // 
            resources.ApplyResources( this.sbtnToggleOptions, "sbtnToggleOptions" );
            this.sbtnToggleOptions.Name = "sbtnToggleOptions";
            this.sbtnToggleOptions.Click += new System.EventHandler( this.sbtnToggleOptions_Click );
            // 
            // sbtnInquiry
            // 
            resources.ApplyResources( this.sbtnInquiry, "sbtnInquiry" );
            this.sbtnInquiry.Name = "sbtnInquiry";
            this.sbtnInquiry.Click += new System.EventHandler( this.sbtnInquiry_Click );
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add( this.xtraTabControl1 );
            resources.ApplyResources( this.panelControl3, "panelControl3" );
            this.panelControl3.Name = "panelControl3";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources( this.xtraTabControl1, "xtraTabControl1" );
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.TabPages.AddRange( new DevExpress.XtraTab.XtraTabPage[] { this.xtraTabPage1, this.xtraTabPage2 } );
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add( this.gctrReport );
            this.xtraTabPage1.Name = "xtraTabPage1";
            resources.ApplyResources( this.xtraTabPage1, "xtraTabPage1" );
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add( this.memoEditCriteria );
            this.xtraTabPage2.Name = "xtraTabPage2";
            resources.ApplyResources( this.xtraTabPage2, "xtraTabPage2" );
            // 
            // memoEditCriteria
            // 
            resources.ApplyResources( this.memoEditCriteria, "memoEditCriteria" );
            this.memoEditCriteria.Name = "memoEditCriteria";
            this.memoEditCriteria.Properties.Appearance.Font = ( ( System.Drawing.Font )( resources.GetObject( "memoEditCriteria.Properties.Appearance.Font" ) ) );
            this.memoEditCriteria.Properties.Appearance.Options.UseFont = true;
            this.memoEditCriteria.Properties.ReadOnly = true;
            this.memoEditCriteria.UseOptimizedRendering = true;
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange( new DevExpress.XtraBars.Bar[] { this.bar1 } );
            this.barManager1.DockControls.Add( this.barDockControlTop );
            this.barManager1.DockControls.Add( this.barDockControlBottom );
            this.barManager1.DockControls.Add( this.barDockControlLeft );
            this.barManager1.DockControls.Add( this.barDockControlRight );
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange( new DevExpress.XtraBars.BarItem[] { this.barSubItem1, this.barBtnDesignReport, this.barReportOptions } );
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 3;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange( new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo( this.barSubItem1, true ) } );
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources( this.bar1, "bar1" );
            // 
            // barSubItem1
            // 
            resources.ApplyResources( this.barSubItem1, "barSubItem1" );
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange( new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo( this.barBtnDesignReport ),
                new DevExpress.XtraBars.LinkPersistInfo( this.barReportOptions, true ) } );
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barBtnDesignReport
            // 
            resources.ApplyResources( this.barBtnDesignReport, "barBtnDesignReport" );
            this.barBtnDesignReport.Id = 1;
            this.barBtnDesignReport.Name = "barBtnDesignReport";
            this.barBtnDesignReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.barDesignReport_ItemClick );
            // 
            // barReportOptions
            // 
            resources.ApplyResources( this.barReportOptions, "barReportOptions" );
            this.barReportOptions.Id = 2;
            this.barReportOptions.Name = "barReportOptions";
            this.barReportOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.barReportOptions_ItemClick );
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources( this.barDockControlTop, "barDockControlTop" );
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources( this.barDockControlBottom, "barDockControlBottom" );
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources( this.barDockControlLeft, "barDockControlLeft" );
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources( this.barDockControlRight, "barDockControlRight" );
            // 
            // panelHeader1
            // 
            resources.ApplyResources( this.panelHeader1, "panelHeader1" );
            this.panelHeader1.HelpTopicId = "Advanced_Financial_Report.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // chkedtShowZeroForecast
            // 
            resources.ApplyResources( this.chkedtShowZeroForecast, "chkedtShowZeroForecast" );
            this.chkedtShowZeroForecast.Name = "chkedtShowZeroForecast";
            this.chkedtShowZeroForecast.Properties.Caption = resources.GetString( "checkEdit1.Properties.Caption" );
            // 
            // FormCashFlowForecast
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add( this.panelControl3 );
            this.Controls.Add( this.panelControl2 );
            this.Controls.Add( this.panelCriteria );
            this.Controls.Add( this.panelHeader1 );
            this.Controls.Add( this.barDockControlLeft );
            this.Controls.Add( this.barDockControlRight );
            this.Controls.Add( this.barDockControlBottom );
            this.Controls.Add( this.barDockControlTop );
            this.KeyPreview = true;
            this.Name = "FormCashFlowForecast";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler( this.FormCashFlowForecast_FormClosed );
            this.KeyDown += new System.Windows.Forms.KeyEventHandler( this.FormCashFlowForecast_KeyDown );
            ( ( System.ComponentModel.ISupportInitialize )( this.gvDetail ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.gctrReport ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.gvMaster ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.panelCriteria ) ).EndInit();
            this.panelCriteria.ResumeLayout( false );
            ( ( System.ComponentModel.ISupportInitialize )( this.gbReport ) ).EndInit();
            this.gbReport.ResumeLayout( false );
            ( ( System.ComponentModel.ISupportInitialize )( this.chkedtShowCriteria.Properties ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.groupControl1 ) ).EndInit();
            this.groupControl1.ResumeLayout( false );
            ( ( System.ComponentModel.ISupportInitialize )( this.gbFilter ) ).EndInit();
            this.gbFilter.ResumeLayout( false );
            this.gbFilter.PerformLayout();
            ( ( System.ComponentModel.ISupportInitialize )( this.cbFrequency.Properties ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.cbColumn.Properties ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.dateEditFrom.Properties.CalendarTimeProperties ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.dateEditFrom.Properties ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.panelControl2 ) ).EndInit();
            this.panelControl2.ResumeLayout( false );
            ( ( System.ComponentModel.ISupportInitialize )( this.panelControl3 ) ).EndInit();
            this.panelControl3.ResumeLayout( false );
            ( ( System.ComponentModel.ISupportInitialize )( this.xtraTabControl1 ) ).EndInit();
            this.xtraTabControl1.ResumeLayout( false );
            this.xtraTabPage1.ResumeLayout( false );
            this.xtraTabPage2.ResumeLayout( false );
            ( ( System.ComponentModel.ISupportInitialize )( this.memoEditCriteria.Properties ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.barManager1 ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.chkedtShowZeroForecast.Properties ) ).EndInit();
            this.ResumeLayout( false );
        }
        #endregion
	}
}

/*
 * Shows pending purchase-request lines grouped by creditor in a master/detail grid, and keeps
 * every open copy of the form in step with changes made elsewhere. The constructor loads a DataSet
 * with Master and Detail tables through PRProcessingDataAccess.LoadCmdForm, binds Master to the
 * grid, and adds the form to a static list that Dispose later removes it from. The static
 * RecordDeleted and RecordUpdated walk that list, move onto each form's UI thread with Invoke when
 * needed, and edit its DataSet under a lock. Those edits keep each Master row's PendingRequest
 * equal to its visible detail rows, deleting the Master row when the count would drop to zero, and
 * end with AcceptChanges. Buttons and links check access rights and then open related forms
 * through ThreadForm.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ActivityStream;
using DevExpress.XtraGrid.Views.Grid;


namespace CYDETOR.TelroNex.BusinessFlow.PRProcessing
{
	[SingleInstanceThreadForm]
	public class FormPRProcessingCmd : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Holds every form built by the constructor until its Dispose runs; the static
		/// notification methods read this list to find the grids they must update.
		/// </summary>
		private static ArrayList myInstance;
		 
		static FormPRProcessingCmd()
		{
			myInstance = new ArrayList();
		}
		
		private CYDETOR.Data.DBSetting myDBSetting;
		private	PRProcessingDataAccess myDataAccess;
		/// <summary>
		/// Master/Detail DataSet joined by the relation "MasterDetailRelation". RefreshGrid
		/// replaces it, so the static handlers read it through GridDataSet when each call runs.
		/// </summary>
		private DataSet myGridDataSet;
		private MouseDownHelper myMouseDownHelper;
		private UserAuthentication myUserAuthentication;

		private System.ComponentModel.IContainer components;
		private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEdit1;
		private DevExpress.XtraEditors.HyperLinkEdit lblPrint;
		private DevExpress.XtraEditors.HyperLinkEdit lnkPrePRP;
		private DevExpress.XtraEditors.HyperLinkEdit lnkPrint;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private DevExpress.XtraEditors.PanelControl panelGrid;
		private DevExpress.XtraEditors.SimpleButton sbtnGenPO;
		private DevExpress.XtraEditors.SimpleButton sbtnRefresh;
		private DevExpress.XtraGrid.Columns.GridColumn colCreatedUserID;
		private DevExpress.XtraGrid.Columns.GridColumn colCreateTimeStamp;
		private DevExpress.XtraGrid.Columns.GridColumn colCreditor;
		private DevExpress.XtraGrid.Columns.GridColumn colCreditorName;
		private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode;
		private DevExpress.XtraGrid.Columns.GridColumn colDebtorCompanyName;
		private DevExpress.XtraGrid.Columns.GridColumn colDeliveryDate;
		private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
		private DevExpress.XtraGrid.Columns.GridColumn colEstimatedDeliveryDate;
		private DevExpress.XtraGrid.Columns.GridColumn colFormDocType;
		private DevExpress.XtraGrid.Columns.GridColumn colFromDocNo;
		private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
		private DevExpress.XtraGrid.Columns.GridColumn colItemDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colLastModified;
		private DevExpress.XtraGrid.Columns.GridColumn colLastModifiedUserID;
		private DevExpress.XtraGrid.Columns.GridColumn colLocation;
		private DevExpress.XtraGrid.Columns.GridColumn colOrderQty;
		private DevExpress.XtraGrid.Columns.GridColumn colOrderRate;
		private DevExpress.XtraGrid.Columns.GridColumn colOrderUOM;
		private DevExpress.XtraGrid.Columns.GridColumn colPendingRequest;
		private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
		private DevExpress.XtraGrid.Columns.GridColumn colRemark;
		private DevExpress.XtraGrid.Columns.GridColumn colSalesAgent;
		private DevExpress.XtraGrid.Columns.GridColumn colUnitPrice;
		private DevExpress.XtraGrid.Columns.GridColumn colYourPODate;
		private DevExpress.XtraGrid.Columns.GridColumn colYourPONo;
		private DevExpress.XtraGrid.GridControl gridctrPRP;
		private DevExpress.XtraGrid.Views.Grid.GridView gvDetail;
		private DevExpress.XtraGrid.Views.Grid.GridView gvPRP;
		private System.Windows.Forms.Label label3;
		
		public DataSet GridDataSet
		{
			get { return myGridDataSet; }
			set { myGridDataSet = value; }
		}
		
		/// <summary>
		/// Kept for callers without a setting; forwards the application-wide Application.DBSetting
		/// to the other overload.
		/// </summary>
		[Obsolete("Used for Purchase Request Processing Notification")]
		public static void StartPRProcessingCmd()
		{
			StartPRProcessingCmd(Application.DBSetting);
		}
		
		/// <summary>
		/// ThreadForm builds this form from its assembly-qualified type name, passing dbSetting as
		/// the sole constructor argument.
		/// </summary>
		public static void StartPRProcessingCmd(CYDETOR.Data.DBSetting dbSetting)
		{
			ThreadForm oForm = new ThreadForm(typeof(FormPRProcessingCmd).AssemblyQualifiedName, new object[] {dbSetting});
			oForm.Show();
		}
		
		/// <summary>
		/// Steps run in order: designer setup, data load and binding, registration in myInstance,
		/// field formatting, mouse tracking, saved layouts, and finally an activity log entry for
		/// the user who opened the window.
		/// </summary>
		public FormPRProcessingCmd(CYDETOR.Data.DBSetting dbSetting)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

			myDBSetting = dbSetting;
			myUserAuthentication = UserAuthentication.GetOrCreate(myDBSetting);
			
			myDataAccess = PRProcessingDataAccess.Create(myDBSetting);
			myGridDataSet = myDataAccess.LoadCmdForm();
			this.gridctrPRP.DataSource = myGridDataSet.Tables["Master"];
			// The designer adds a detail level under the relation name "Level1". Clearing it and
			// adding gvDetail under "MasterDetailRelation" makes the detail view follow the
			// DataSet's real relation.
			this.gridctrPRP.LevelTree.Nodes.Clear();
			this.gridctrPRP.LevelTree.Nodes.Add("MasterDetailRelation", gvDetail);
			// Registers the form so RecordDeleted and RecordUpdated reach it. Without this, the
			// grid would only change on a manual refresh.
			myInstance.Add(this);
			
			this.InitFormControls();

			// Both views get the helper because both double-click handlers check IsLeftMouseDown
			// before acting.
			this.myMouseDownHelper = new MouseDownHelper();
			this.myMouseDownHelper.Init(this.gvPRP);
			this.myMouseDownHelper.Init(this.gvDetail);
			
			// Applies the saved layout for each view, keyed by this form's Name.
			new CustomizeGridLayout(myDBSetting, this.Name, gvDetail);
			new CustomizeGridLayout(myDBSetting, this.Name, gvPRP);
			
			CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Sales_Order_Processing2.htm");
            Activity.Log(dbSetting, "R1", (long)0, (long)0, Localizer.GetString(PRProcessingString.OpenedPurchaseRequestProcessingListWindow, myUserAuthentication.LoginUserID), "");
		}
		
		/// <summary>
		/// Gives each numeric or date column a format kind, such as Quantity, Price or DateTime,
		/// which FormControlUtil then applies to the form's controls.
		/// </summary>
		private void InitFormControls()
		{
			FormControlUtil cUtil;
			cUtil = new FormControlUtil(myDBSetting);
			cUtil.AddField("PendingRequest", "Integer");			
			cUtil.AddField("OrderQty", "Quantity");			
			cUtil.AddField("OrderRate", "Quantity");			
			cUtil.AddField("UnitPrice", "Price");
			cUtil.AddField("CreatedTimeStamp", "DateTime");
			cUtil.AddField("LastModified", "DateTime");
			cUtil.InitControls(this);

		}

		/// <summary>
		/// Requires the BFLOW_PRP_EDIT right. Only a non-negative focused handle leads to a Master
		/// row, so nothing happens when no data row is focused.
		/// </summary>
		private void sbtnGenPO_Click(object sender, EventArgs e)
		{
			if (!myUserAuthentication.AccessRight.IsAccessible("BFLOW_PRP_EDIT", this))
			{
				return;
			}
			
			if (gvPRP.FocusedRowHandle >= 0)
			{
				DataRow r = gvPRP.GetDataRow(gvPRP.FocusedRowHandle);
				ShowGenPO(r);
			}
		}
		
		/// <summary>
		/// Rejects the placeholder Master row that OnRecordUpdatedAddParentNewRow builds for a null
		/// creditor. That row has CreditorCode "" and Creditor "UNASSIGNED". Otherwise it loads the
		/// creditor's requests and opens FormPurchaseOrder with them, the setting and this form.
		/// </summary>
		private void ShowGenPO(DataRow rFocus)
		{
			if (rFocus["CreditorCode"].ToString().Length == 0 && rFocus["Creditor"].ToString() == "UNASSIGNED")
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(BusinessFlowStringId.ErrorMsg_CannotGeneratePO));
				return;
			}
			
			PRProcessingDataAccess oAccess = PRProcessingDataAccess.Create(myDBSetting);
			ThreadForm oForm = new ThreadForm(typeof(FormPurchaseOrder).AssemblyQualifiedName, new object[] {oAccess.LoadPOPRProcessingPOByCreditor(rFocus["CreditorCode"].ToString()), myDBSetting, this});
			oForm.Show();
		}

		/// <summary>
		/// Requires BFLOW_PRP_EDIT, then opens FormPrePRProcessing with data loaded for the
		/// EmptyCreditor action.
		/// </summary>
		private void lnkPRP_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
		{
			if (!myUserAuthentication.AccessRight.IsAccessible("BFLOW_PRP_EDIT", this))
			{
				return;
			}
			
			PRProcessingDataAccess oAccess = PRProcessingDataAccess.Create(myDBSetting);
			ThreadForm oForm = new ThreadForm(typeof(FormPrePRProcessing).AssemblyQualifiedName, new object[] {oAccess.LoadPrePRProcessing(PrePRProcessingAction.EmptyCreditor, null, true), myDBSetting});
			oForm.Show();
		}


		private void sbtnRefresh_Click(object sender, EventArgs e)
		{
			RefreshGrid();
		}

		
		/// <summary>
		/// Loads a fresh DataSet and rebinds Master. The detail level set in the constructor stays
		/// attached to the grid.
		/// </summary>
		private void RefreshGrid()
		{
			myGridDataSet = myDataAccess.LoadCmdForm();
			this.gridctrPRP.DataSource = myGridDataSet.Tables["Master"];
		}
		
		/// <summary>
		/// RecordDeleted takes Detail primary keys. Invoke runs the handler synchronously on the
		/// thread that owns each form, and forms with no DataSet are skipped.
		/// </summary>
		private delegate void OnRecordDeletedDelegate(ArrayList docKeys, DataSet dataSet);
		public static void RecordDeleted(ArrayList docKeys)
		{
			for (int i = 0; i < myInstance.Count; i++)
			{
				FormPRProcessingCmd f = (FormPRProcessingCmd) myInstance[i];
				
				if (f.GridDataSet != null)
				{
					if (f.InvokeRequired)
					{
						f.Invoke(new OnRecordDeletedDelegate(OnRecordDeleted), new object[] {docKeys, f.GridDataSet});
					}
					else
					{
						OnRecordDeleted(docKeys, f.GridDataSet);
					}
				}
			}		
		}

		/// <summary>
		/// For each key found in Detail, the parent's PendingRequest drops by one if it is above 1,
		/// for example 3 becomes 2. Otherwise the detail and its Master row are both deleted. Keys
		/// that are not found are ignored.
		/// </summary>
		private static void OnRecordDeleted(ArrayList docKeys, DataSet dataSet)
		{
			lock (dataSet)
			{
				for (int i = 0; i < docKeys.Count; i++)
				{
					DataRow r = dataSet.Tables["Detail"].Rows.Find(docKeys[i]);
				
					if (r != null)
					{
						DataRow parent = r.GetParentRow("MasterDetailRelation");
						if (CYDETOR.Data.Convert.ToInt32(parent["PendingRequest"]) > 1)
						{
							parent.BeginEdit();
							parent["PendingRequest"] = CYDETOR.Data.Convert.ToInt32(parent["PendingRequest"]) - 1;
							parent.EndEdit();
							r.Delete();
						}
						else
						{
							r.Delete();
							parent.Delete();
						}
					}
				}
				
				// don't remove this, otherwise they may became modified row
				dataSet.AcceptChanges();
			}
		}
		
		private delegate void OnRecordUpdatedDelegate(DataTable masterTable, DataTable detailTable, DataSet cmdDataSet);
		/// <summary>
		/// The tables passed in must still hold their row states and Original versions, because
		/// UpdateMasterTable and UpdateDetailTable read them to decide what changed. Either table
		/// may be null.
		/// </summary>
		public static void RecordUpdated(DataTable masterTable, DataTable detailTable)
		{
			for (int i = 0; i < myInstance.Count; i++)
			{
				FormPRProcessingCmd f = (FormPRProcessingCmd) myInstance[i];
				
				if (f.GridDataSet != null)
				{
					if (f.InvokeRequired)
					{
						f.Invoke(new OnRecordUpdatedDelegate(OnRecordUpdated), new object[] {masterTable, detailTable, f.GridDataSet });
					}
					else
					{
						OnRecordUpdated(masterTable, detailTable, f.GridDataSet);
					}
				}
			}
		}
		
		
		/// <summary>
		/// Detail runs first, so rows it adds are already present when the master step copies
		/// Remark onto detail rows. Both steps happen inside one lock on the target DataSet.
		/// </summary>
		private static void OnRecordUpdated(DataTable masterTable, DataTable detailTable, DataSet cmdDataSet)
		{
			lock (cmdDataSet)
			{
				if (detailTable != null)
				{
					UpdateDetailTable(cmdDataSet, detailTable);
				}

				if (masterTable != null)
				{
					UpdateMasterTable(cmdDataSet, masterTable);
				}

				// don't remove this, otherwise they may became modified row
				cmdDataSet.AcceptChanges();
			}
		}

		/// <summary>
		/// Only Master rows in the ModifiedCurrent state count. Each one copies its Remark onto the
		/// grid's detail rows whose PRPKey equals its DocKey; for DocKey 42 the filter is "PRPKey =
		/// 42".
		/// </summary>
		private static void UpdateMasterTable(DataSet cmdDataSet, DataTable masterTable)
		{
			foreach (DataRow masterRow in masterTable.Select("", "", DataViewRowState.ModifiedCurrent))
			{
				foreach (DataRow detailRow in cmdDataSet.Tables["Detail"].Select("PRPKey = " + masterRow["DocKey"]))
				{
					detailRow.BeginEdit();
					detailRow["Remark"] = masterRow["Remark"];
					detailRow.EndEdit();
				}
			}
		}
		/// <summary>
		/// Sorts each changed row into one of four cases: deleted, added, modified, or modified but
		/// missing from the grid. Rows whose KIV reads true are kept out of the grid: they are not
		/// added, and turning KIV on removes them. The loop goes by index because the helpers take
		/// the row index.
		/// </summary>
		private static void UpdateDetailTable(DataSet cmdDataSet, DataTable detailTable)
		{
			for (int i = 0; i < detailTable.Rows.Count; i++)
			{
				// A deleted row's Current version cannot be read, so OnRecordUpdatedDeleteRow
				// looks the row up by its Original DocKey.
				if (detailTable.Rows[i].RowState == DataRowState.Deleted)
				{
					OnRecordUpdatedDeleteRow(cmdDataSet, i, detailTable);
				}
				else if (detailTable.Rows[i].RowState == DataRowState.Added && !CYDETOR.Data.Convert.TextToBoolean(detailTable.Rows[i]["KIV"]))
				{
					OnRecordUpdatedAddNewRow(cmdDataSet, i, detailTable);
				}
				else if (detailTable.Rows[i].RowState == DataRowState.Modified)
				{
					DataRow r = cmdDataSet.Tables["Detail"].Rows.Find(detailTable.Rows[i]["DocKey"]);
					
					if (r != null)
					{
						// The creditor is unchanged. If KIV is also unchanged and false, every
						// column the two tables share is copied in place. CreditorCode is copied
						// as a string, so DBNull becomes "", the form used for Master keys.
						if (object.Equals(detailTable.Rows[i]["CreditorCode", DataRowVersion.Original], detailTable.Rows[i]["CreditorCode", DataRowVersion.Current]))
						{
							if (object.Equals(detailTable.Rows[i]["KIV", DataRowVersion.Original], detailTable.Rows[i]["KIV", DataRowVersion.Current]))
							{
								if (!CYDETOR.Data.Convert.TextToBoolean(detailTable.Rows[i]["KIV", DataRowVersion.Current]))
								{
									foreach (DataColumn c in detailTable.Columns)
									{
										if (r.Table.Columns.Contains(c.ColumnName))
										{
											if (c.ColumnName != "CreditorCode")
											{
												r[c.ColumnName] = detailTable.Rows[i][c.ColumnName];
											}
											else
											{
												r[c.ColumnName] = detailTable.Rows[i][c.ColumnName].ToString();
											}
										}
									}
								}
							}
							else
							{
								// KIV changed with the same creditor. A row leaving KIV (Original
								// true) is added; a row entering KIV is removed.
								if (CYDETOR.Data.Convert.TextToBoolean(detailTable.Rows[i]["KIV", DataRowVersion.Original]))
								{
									OnRecordUpdatedAddNewRow(cmdDataSet, i, detailTable);
								}
								else
								{
									OnRecordUpdatedDeleteRow(cmdDataSet, i, detailTable);
								} 
								
							}
						}
						else
						{
							// The creditor changed but KIV did not. BeginLoadData on Master pauses
							// notifications and constraints while the two creditors' counts are
							// moved. If the row is not KIV, its shared columns are copied, except
							// that CompanyName is cleared.
							if (object.Equals(detailTable.Rows[i]["KIV", DataRowVersion.Original], detailTable.Rows[i]["KIV", DataRowVersion.Current]))
							{
								cmdDataSet.Tables["Master"].BeginLoadData();
								
								if (!CYDETOR.Data.Convert.TextToBoolean(detailTable.Rows[i]["KIV", DataRowVersion.Current]))
								{
									foreach (DataColumn c in detailTable.Columns)
									{
										if (r.Table.Columns.Contains(c.ColumnName))
										{
											if (c.ColumnName != "CreditorCode" && c.ColumnName != "CompanyName")
											{
												r[c.ColumnName] = detailTable.Rows[i][c.ColumnName];
											}
											else if (c.ColumnName == "CreditorCode")
											{
												r[c.ColumnName] = detailTable.Rows[i][c.ColumnName].ToString();
											}
											else
											{
												r[c.ColumnName] = String.Empty;
											}
										}
									}
								}

						// check wether the previous creditor has any other matched master record
								DataRow origParentRow = cmdDataSet.Tables["Master"].Rows.Find(detailTable.Rows[i]["CreditorCode", DataRowVersion.Original].ToString());
								// Moves the count away from the old creditor. For example, if old
								// creditor A has 1 pending and new creditor B has 2, then A's row
								// is deleted and B becomes 3. If B had no row, one is created with
								// 1.
								if (origParentRow != null)
								{
								
							
									if (CYDETOR.Data.Convert.ToInt32(origParentRow["PendingRequest"]) > 1)
									{
										origParentRow.BeginEdit();
										origParentRow["PendingRequest"] = CYDETOR.Data.Convert.ToInt32(origParentRow["PendingRequest"]) - 1;
										origParentRow.EndEdit();
									}
									else
									{
										origParentRow.Delete();
									}
								}
								
								// check wether the current creditor has any other matched master record
								DataRow currentParentRow = cmdDataSet.Tables["Master"].Rows.Find(detailTable.Rows[i]["CreditorCode", DataRowVersion.Current].ToString());
										
								if (currentParentRow != null)
								{
									currentParentRow.BeginEdit();
									currentParentRow["PendingRequest"] = CYDETOR.Data.Convert.ToInt32(currentParentRow["PendingRequest"]) + 1;
									currentParentRow.EndEdit();
								}
								else if (currentParentRow == null)
								{
									OnRecordUpdatedAddParentNewRow(cmdDataSet, i, detailTable);
								}
								
								cmdDataSet.Tables["Master"].EndLoadData();
							}
							else
							{
								// Both creditor and KIV changed; this is handled like the KIV-only
								// case: add when leaving KIV, remove when entering it.
								if (CYDETOR.Data.Convert.TextToBoolean(detailTable.Rows[i]["KIV", DataRowVersion.Original]))
								{
									OnRecordUpdatedAddNewRow(cmdDataSet, i, detailTable);
								}
								else
								{
									OnRecordUpdatedDeleteRow(cmdDataSet, i, detailTable);
								} 
								
							}
							
						}
					}
					else 		// detail row not found , but may be new added. but during edit. it need treat as modified
					{
						// Rows that are KIV stay out of the grid even when this edit is their
						// first appearance here.
						if (!CYDETOR.Data.Convert.TextToBoolean(detailTable.Rows[i]["KIV", DataRowVersion.Current]))
						{
							OnRecordUpdatedAddNewRow(cmdDataSet, i, detailTable);		
						}
					}
				}
			}
		}

		/// <summary>
		/// Builds a Master row whose key is the string form of CreditorCode. Creditor shows the
		/// code, or "UNASSIGNED" when the code is DBNull, and CompanyName also takes the code.
		/// PendingRequest starts at 1 to count the child that the caller adds next.
		/// </summary>
		private static void OnRecordUpdatedAddParentNewRow(DataSet dataSet, int i, DataTable table)
		{
		// create a new parent row
			DataRow newParentRow = dataSet.Tables["Master"].NewRow();
			newParentRow.BeginEdit();
			newParentRow["CreditorCode"] = table.Rows[i]["CreditorCode"].ToString();
			
			if (table.Rows[i]["CreditorCode"] != DBNull.Value)
			{
				newParentRow["Creditor"] = table.Rows[i]["CreditorCode"];
			}
			else
			{
				newParentRow["Creditor"] = "UNASSIGNED";
			}
			
			newParentRow["CompanyName"] = table.Rows[i]["CreditorCode"];
			newParentRow["PendingRequest"] = 1;
			
			newParentRow.EndEdit();

			// add it to dataset
			dataSet.Tables["Master"].Rows.Add(newParentRow);
		}

		/// <summary>
		/// Bumps an existing parent's count (for example 2 becomes 3) or creates a parent starting
		/// at 1, then adds the detail row under it.
		/// </summary>
		private static void OnRecordUpdatedAddNewRow(DataSet dataSet, int i, DataTable table)
		{
			string creditorCode = table.Rows[i]["CreditorCode"].ToString();
		// check wether parent row is existed
			DataRow parentRow = dataSet.Tables["Master"].Rows.Find(creditorCode);

			if (parentRow != null)
			{
				parentRow.BeginEdit();
				parentRow["PendingRequest"] = CYDETOR.Data.Convert.ToInt32(parentRow["PendingRequest"]) + 1;
				parentRow.EndEdit();

				OnRecordUpdatedAddChildNewRow(creditorCode, dataSet, i, table);
			}
			else
			{
				OnRecordUpdatedAddParentNewRow(dataSet, i, table);
				OnRecordUpdatedAddChildNewRow(creditorCode, dataSet, i, table);
			}
		}
		
		/// <summary>
		/// Does nothing if the DocKey is already in Detail. Otherwise it copies the shared columns,
		/// replacing CreditorCode with the string key so the row links to its Master through the
		/// relation.
		/// </summary>
		private static void OnRecordUpdatedAddChildNewRow(string creditorCode, DataSet dataSet, int i, DataTable table)
		{
			if (dataSet.Tables["Detail"].Rows.Find(table.Rows[i]["DocKey"]) == null)
			{
				DataRow newRow = dataSet.Tables["Detail"].NewRow();
				newRow.BeginEdit();
				
				foreach (DataColumn c in table.Columns)
				{
					if (newRow.Table.Columns.Contains(c.ColumnName))
					{
						if (c.ColumnName != "CreditorCode")
						{
							newRow[c.ColumnName] = table.Rows[i][c.ColumnName];
						}
						else
						{
							newRow[c.ColumnName] = creditorCode;
						}
					}
				}
				
				newRow.EndEdit();

				// add it to dataset
				dataSet.Tables["Detail"].Rows.Add(newRow);
			}
		}

		/// <summary>
		/// Looks the row up by Original DocKey and skips it if it is missing or its Original KIV is
		/// true. Otherwise the parent count drops by one, or the detail and the parent are both
		/// deleted when the count is 1 or less.
		/// </summary>
		private static void OnRecordUpdatedDeleteRow(DataSet dataSet, int i, DataTable table)
		{
			DataRow deleteRow = dataSet.Tables["Detail"].Rows.Find(table.Rows[i]["DocKey", DataRowVersion.Original]);
			
			if (deleteRow != null && !CYDETOR.Data.Convert.TextToBoolean(deleteRow["KIV", DataRowVersion.Original]))
			{
				DataRow parentRow = deleteRow.GetParentRow("MasterDetailRelation");
			// if PendingRequest > 1, then only minus one
				if (CYDETOR.Data.Convert.ToInt32(parentRow["PendingRequest"]) > 1)
				{
					parentRow.BeginEdit();
					parentRow["PendingRequest"] = CYDETOR.Data.Convert.ToInt32(parentRow["PendingRequest"]) - 1;
					parentRow.EndEdit();
					deleteRow.Delete();
				}
				// if PendingRequest = 1, then delete this row and its master row
				else
				{
					deleteRow.Delete();
					parentRow.Delete();
				}
			}
		}

		
		/// <summary>
		/// Ignores double-clicks with any button but the left. PerformClick sends the action
		/// through sbtnGenPO_Click, so its access check still applies.
		/// </summary>
		private void gvPRP_DoubleClick(object sender, EventArgs e)
		{
			if (!myMouseDownHelper.IsLeftMouseDown)
				return;
				
			this.sbtnGenPO.PerformClick();
		}

		/// <summary>
		/// Drills down only when the click lands on a data row and the user holds the
		/// SYS_BHV_DRILLDOWN right.
		/// </summary>
		private void gvDetail_DoubleClick(object sender, System.EventArgs e)
		{
			if (!myMouseDownHelper.IsLeftMouseDown)
				return;

			if (CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo((GridView)sender).InRow)
			{
				if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
				{
					this.GoToDocument();
				}
			}
		}

		/// <summary>
		/// Reads the grid's focused view, which is the expanded detail view that was clicked. Rows
		/// without FromDocType or FromDocKey are skipped.
		/// </summary>
		private void GoToDocument()
		{
			DevExpress.XtraGrid.Views.Base.ColumnView view = (DevExpress.XtraGrid.Views.Base.ColumnView)gridctrPRP.FocusedView;
			DataRow r = view.GetDataRow(view.FocusedRowHandle);
			if (r != null && r["FromDocType"] != DBNull.Value && r["FromDocKey"] != DBNull.Value)
			{
				CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, r["FromDocType"].ToString(), CYDETOR.Data.Convert.ToInt64(r["FromDocKey"]));
			}
		}		
		
		/// <summary>
		/// Requires BFLOW_PRP_PRINT, then opens FormPrintPRProcessing on the same setting.
		/// </summary>
		private void lnkPrint_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
		{
			if (!myUserAuthentication.AccessRight.IsAccessible("BFLOW_PRP_PRINT", this))
			{
				return;
			}
			
			ThreadForm oForm = new ThreadForm(typeof(FormPrintPRProcessing).AssemblyQualifiedName, new object[] { myDBSetting });
			oForm.Show();
		}

		/// <summary>
		/// Removing the form from myInstance stops later notifications from trying to invoke on a
		/// disposed form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				myInstance.Remove(this);
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: gvPRP shows Creditor, CompanyName and PendingRequest from Master, and
		/// gvDetail shows the detail columns by FieldName. The "Level1" level node added here is
		/// replaced in the constructor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPRProcessingCmd));
			DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
			this.gvDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colFromDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colFormDocType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colOrderQty = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colOrderUOM = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colOrderRate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSalesAgent = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDeliveryDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colEstimatedDeliveryDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocation = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDebtorCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDebtorCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colYourPONo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colYourPODate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRemark = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCreatedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCreateTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLastModified = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLastModifiedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridctrPRP = new DevExpress.XtraGrid.GridControl();
			this.gvPRP = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colCreditor = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCreditorName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPendingRequest = new DevExpress.XtraGrid.Columns.GridColumn();
			this.panelGrid = new DevExpress.XtraEditors.PanelControl();
			this.sbtnGenPO = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnRefresh = new DevExpress.XtraEditors.SimpleButton();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.lnkPrint = new DevExpress.XtraEditors.HyperLinkEdit();
			this.hyperLinkEdit1 = new DevExpress.XtraEditors.HyperLinkEdit();
			this.lnkPrePRP = new DevExpress.XtraEditors.HyperLinkEdit();
			this.lblPrint = new DevExpress.XtraEditors.HyperLinkEdit();
			this.label3 = new System.Windows.Forms.Label();
			this.barManager1 = new DevExpress.XtraBars.BarManager();
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
			this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
			((System.ComponentModel.ISupportInitialize)(this.gvDetail)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridctrPRP)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvPRP)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelGrid)).BeginInit();
			this.panelGrid.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lnkPrint.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lnkPrePRP.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblPrint.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
			this.panelControl2.SuspendLayout();
			this.SuspendLayout();
			// 
			// gvDetail
			// 
			this.gvDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
				this.colItemCode,
				this.colItemDescription,
				this.colFromDocNo,
				this.colFormDocType,
				this.colOrderQty,
				this.colOrderUOM,
				this.colOrderRate,
				this.colSalesAgent,
				this.colDeliveryDate,
				this.colEstimatedDeliveryDate,
				this.colLocation,
				this.colProjNo,
				this.colDeptNo,
				this.colUnitPrice,
				this.colDebtorCode,
				this.colDebtorCompanyName,
				this.colYourPONo,
				this.colYourPODate,
				this.colRemark,
				this.colCreatedUserID,
				this.colCreateTimeStamp,
				this.colLastModified,
				this.colLastModifiedUserID});
			this.gvDetail.GridControl = this.gridctrPRP;
			this.gvDetail.Name = "gvDetail";
			this.gvDetail.OptionsBehavior.AllowIncrementalSearch = true;
			this.gvDetail.OptionsBehavior.Editable = false;
			this.gvDetail.OptionsDetail.AllowZoomDetail = false;
			this.gvDetail.OptionsPrint.PrintDetails = true;
			this.gvDetail.OptionsView.ShowGroupPanel = false;
			this.gvDetail.DoubleClick += new System.EventHandler(this.gvDetail_DoubleClick);
			// 
			// colItemCode
			// 
			resources.ApplyResources(this.colItemCode, "colItemCode");
			this.colItemCode.FieldName = "ItemCode";
			this.colItemCode.Name = "colItemCode";
			// 
			// colItemDescription
			// 
			resources.ApplyResources(this.colItemDescription, "colItemDescription");
			this.colItemDescription.FieldName = "ItemDescription";
			this.colItemDescription.Name = "colItemDescription";
			// 
			// colFromDocNo
			// 
			resources.ApplyResources(this.colFromDocNo, "colFromDocNo");
			this.colFromDocNo.FieldName = "FromDocNo";
			this.colFromDocNo.Name = "colFromDocNo";
			// 
			// colFormDocType
			// 
			resources.ApplyResources(this.colFormDocType, "colFormDocType");
			this.colFormDocType.FieldName = "FromDocType";
			this.colFormDocType.Name = "colFormDocType";
			// 
			// colOrderQty
			// 
			resources.ApplyResources(this.colOrderQty, "colOrderQty");
			this.colOrderQty.FieldName = "OrderQty";
			this.colOrderQty.Name = "colOrderQty";
			// 
			// colOrderUOM
			// 
			resources.ApplyResources(this.colOrderUOM, "colOrderUOM");
			this.colOrderUOM.FieldName = "OrderUOM";
			this.colOrderUOM.Name = "colOrderUOM";
			// 
			// colOrderRate
			// 
			resources.ApplyResources(this.colOrderRate, "colOrderRate");
			this.colOrderRate.FieldName = "OrderRate";
			this.colOrderRate.Name = "colOrderRate";
			// 
			// colSalesAgent
			// 
			resources.ApplyResources(this.colSalesAgent, "colSalesAgent");
			this.colSalesAgent.FieldName = "SalesAgent";
			this.colSalesAgent.Name = "colSalesAgent";
			// 
			// colDeliveryDate
			// 
			resources.ApplyResources(this.colDeliveryDate, "colDeliveryDate");
			this.colDeliveryDate.FieldName = "DeliveryDate";
			this.colDeliveryDate.Name = "colDeliveryDate";
			// 
			// colEstimatedDeliveryDate
			// 
			resources.ApplyResources(this.colEstimatedDeliveryDate, "colEstimatedDeliveryDate");
			this.colEstimatedDeliveryDate.FieldName = "EstimatedDeliveryDate";
			this.colEstimatedDeliveryDate.Name = "colEstimatedDeliveryDate";
			// 
			// colLocation
			// 
			resources.ApplyResources(this.colLocation, "colLocation");
			this.colLocation.FieldName = "Location";
			this.colLocation.Name = "colLocation";
			// 
			// colProjNo
			// 
			resources.ApplyResources(this.colProjNo, "colProjNo");
			this.colProjNo.FieldName = "ProjNo";
			this.colProjNo.Name = "colProjNo";
			// 
			// colDeptNo
			// 
			resources.ApplyResources(this.colDeptNo, "colDeptNo");
			this.colDeptNo.FieldName = "DeptNo";
			this.colDeptNo.Name = "colDeptNo";
			// 
			// colUnitPrice
			// 
			resources.ApplyResources(this.colUnitPrice, "colUnitPrice");
			this.colUnitPrice.FieldName = "UnitPrice";
			this.colUnitPrice.Name = "colUnitPrice";
			// 
			// colDebtorCode
			// 
			resources.ApplyResources(this.colDebtorCode, "colDebtorCode");
			this.colDebtorCode.FieldName = "DebtorCode";
			this.colDebtorCode.Name = "colDebtorCode";
			// 
			// colDebtorCompanyName
			// 
			resources.ApplyResources(this.colDebtorCompanyName, "colDebtorCompanyName");
			this.colDebtorCompanyName.FieldName = "CompanyName";
			this.colDebtorCompanyName.Name = "colDebtorCompanyName";
			// 
			// colYourPONo
			// 
			resources.ApplyResources(this.colYourPONo, "colYourPONo");
			this.colYourPONo.FieldName = "YourPONo";
			this.colYourPONo.Name = "colYourPONo";
			// 
			// colYourPODate
			// 
			resources.ApplyResources(this.colYourPODate, "colYourPODate");
			this.colYourPODate.FieldName = "YourPODate";
			this.colYourPODate.Name = "colYourPODate";
			// 
			// colRemark
			// 
			resources.ApplyResources(this.colRemark, "colRemark");
			this.colRemark.FieldName = "Remark";
			this.colRemark.Name = "colRemark";
			// 
			// colCreatedUserID
			// 
			resources.ApplyResources(this.colCreatedUserID, "colCreatedUserID");
			this.colCreatedUserID.FieldName = "CreatedUserID";
			this.colCreatedUserID.Name = "colCreatedUserID";
			// 
			// colCreateTimeStamp
			// 
			resources.ApplyResources(this.colCreateTimeStamp, "colCreateTimeStamp");
			this.colCreateTimeStamp.FieldName = "CreatedTimeStamp";
			this.colCreateTimeStamp.Name = "colCreateTimeStamp";
			// 
			// colLastModified
			// 
			resources.ApplyResources(this.colLastModified, "colLastModified");
			this.colLastModified.FieldName = "LastModified";
			this.colLastModified.Name = "colLastModified";
			// 
			// colLastModifiedUserID
			// 
			resources.ApplyResources(this.colLastModifiedUserID, "colLastModifiedUserID");
			this.colLastModifiedUserID.FieldName = "LastModifiedUserID";
			this.colLastModifiedUserID.Name = "colLastModifiedUserID";
			// 
			// gridctrPRP
			// 
			resources.ApplyResources(this.gridctrPRP, "gridctrPRP");
			this.gridctrPRP.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.gridctrPRP.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this.gridctrPRP.EmbeddedNavigator.Buttons.Edit.Visible = false;
			this.gridctrPRP.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this.gridctrPRP.EmbeddedNavigator.Buttons.Remove.Visible = false;
			gridLevelNode1.LevelTemplate = this.gvDetail;
			gridLevelNode1.RelationName = "Level1";
			this.gridctrPRP.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
				gridLevelNode1});
			this.gridctrPRP.MainView = this.gvPRP;
			this.gridctrPRP.Name = "gridctrPRP";
			this.gridctrPRP.UseEmbeddedNavigator = true;
			this.gridctrPRP.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
				this.gvPRP,
				this.gvDetail});
			// 
			// gvPRP
			// 
			this.gvPRP.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPRP.Appearance.FocusedCell.BackColor")));
			this.gvPRP.Appearance.FocusedCell.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvPRP.Appearance.FocusedCell.BackColor2")));
			this.gvPRP.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPRP.Appearance.FocusedCell.ForeColor")));
			this.gvPRP.Appearance.FocusedCell.Options.UseBackColor = true;
			this.gvPRP.Appearance.FocusedCell.Options.UseForeColor = true;
			this.gvPRP.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
				this.colCreditor,
				this.colCreditorName,
				this.colPendingRequest});
			this.gvPRP.GridControl = this.gridctrPRP;
			this.gvPRP.Name = "gvPRP";
			this.gvPRP.OptionsBehavior.AllowIncrementalSearch = true;
			this.gvPRP.OptionsBehavior.Editable = false;
			this.gvPRP.OptionsDetail.AllowZoomDetail = false;
			this.gvPRP.OptionsDetail.ShowDetailTabs = false;
			this.gvPRP.OptionsPrint.PrintDetails = true;
			this.gvPRP.DoubleClick += new System.EventHandler(this.gvPRP_DoubleClick);
			// 
			// colCreditor
			// 
			resources.ApplyResources(this.colCreditor, "colCreditor");
			this.colCreditor.FieldName = "Creditor";
			this.colCreditor.Name = "colCreditor";
			// 
			// colCreditorName
			// 
			resources.ApplyResources(this.colCreditorName, "colCreditorName");
			this.colCreditorName.FieldName = "CompanyName";
			this.colCreditorName.Name = "colCreditorName";
			// 
			// colPendingRequest
			// 
			resources.ApplyResources(this.colPendingRequest, "colPendingRequest");
			this.colPendingRequest.FieldName = "PendingRequest";
			this.colPendingRequest.Name = "colPendingRequest";
			// 
			// panelGrid
			// 
			this.panelGrid.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelGrid.Appearance.BackColor")));
			this.panelGrid.Appearance.Options.UseBackColor = true;
			this.panelGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelGrid.Controls.Add(this.sbtnGenPO);
			this.panelGrid.Controls.Add(this.sbtnRefresh);
			this.panelGrid.Controls.Add(this.gridctrPRP);
			resources.ApplyResources(this.panelGrid, "panelGrid");
			this.panelGrid.Name = "panelGrid";
			// 
			// sbtnGenPO
			// 
			resources.ApplyResources(this.sbtnGenPO, "sbtnGenPO");
			this.sbtnGenPO.Name = "sbtnGenPO";
			this.sbtnGenPO.Click += new System.EventHandler(this.sbtnGenPO_Click);
			// 
			// sbtnRefresh
			// 
			resources.ApplyResources(this.sbtnRefresh, "sbtnRefresh");
			this.sbtnRefresh.Name = "sbtnRefresh";
			this.sbtnRefresh.Click += new System.EventHandler(this.sbtnRefresh_Click);
			// 
			// panelControl1
			// 
			this.panelControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl1.Appearance.BackColor")));
			this.panelControl1.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("panelControl1.Appearance.ForeColor")));
			this.panelControl1.Appearance.Options.UseBackColor = true;
			this.panelControl1.Appearance.Options.UseForeColor = true;
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.lnkPrint);
			this.panelControl1.Controls.Add(this.hyperLinkEdit1);
			this.panelControl1.Controls.Add(this.lnkPrePRP);
			this.panelControl1.Controls.Add(this.lblPrint);
			this.panelControl1.Controls.Add(this.label3);
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.Name = "panelControl1";
			// 
			// lnkPrint
			// 
			resources.ApplyResources(this.lnkPrint, "lnkPrint");
			this.lnkPrint.Name = "lnkPrint";
			this.lnkPrint.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lnkPrint.Properties.Appearance.BackColor")));
			this.lnkPrint.Properties.Appearance.Options.UseBackColor = true;
			this.lnkPrint.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.lnkPrint.Properties.LinkColor = System.Drawing.Color.Black;
			this.lnkPrint.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.lnkPrint_OpenLink);
			// 
			// hyperLinkEdit1
			// 
			resources.ApplyResources(this.hyperLinkEdit1, "hyperLinkEdit1");
			this.hyperLinkEdit1.Name = "hyperLinkEdit1";
			this.hyperLinkEdit1.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hyperLinkEdit1.Properties.Appearance.BackColor")));
			this.hyperLinkEdit1.Properties.Appearance.Options.UseBackColor = true;
			this.hyperLinkEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.hyperLinkEdit1.Properties.LinkColor = System.Drawing.Color.Black;
			// 
			// lnkPrePRP
			// 
			resources.ApplyResources(this.lnkPrePRP, "lnkPrePRP");
			this.lnkPrePRP.Name = "lnkPrePRP";
			this.lnkPrePRP.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lnkPrePRP.Properties.Appearance.BackColor")));
			this.lnkPrePRP.Properties.Appearance.Options.UseBackColor = true;
			this.lnkPrePRP.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.lnkPrePRP.Properties.LinkColor = System.Drawing.Color.Black;
			this.lnkPrePRP.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.lnkPRP_OpenLink);
			// 
			// lblPrint
			// 
			resources.ApplyResources(this.lblPrint, "lblPrint");
			this.lblPrint.Name = "lblPrint";
			this.lblPrint.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblPrint.Properties.Appearance.BackColor")));
			this.lblPrint.Properties.Appearance.Options.UseBackColor = true;
			this.lblPrint.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.lblPrint.Properties.LinkColor = System.Drawing.Color.Black;
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.ForeColor = System.Drawing.Color.FromArgb(56, 115, 250);
			this.label3.Name = "label3";
			// 
			// barManager1
			// 
			this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
				this.bar1});
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.MainMenu = this.bar1;
			this.barManager1.MaxItemId = 0;
			// 
			// bar1
			// 
			this.bar1.BarName = "Custom 1";
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 0;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar1.OptionsBar.DrawDragBorder = false;
			this.bar1.OptionsBar.MultiLine = true;
			this.bar1.OptionsBar.UseWholeRow = true;
			resources.ApplyResources(this.bar1, "bar1");
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
			// 
			// panelControl2
			// 
			this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl2.Controls.Add(this.panelGrid);
			resources.ApplyResources(this.panelControl2, "panelControl2");
			this.panelControl2.Name = "panelControl2";
			// 
			// panelHeader1
			// 
			resources.ApplyResources(this.panelHeader1, "panelHeader1");
			this.panelHeader1.HelpTopicId = "Sales_Order_Processing2.htm";
			this.panelHeader1.Name = "panelHeader1";
			// 
			// FormPRProcessingCmd
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.panelControl2);
			this.Controls.Add(this.panelControl1);
			this.Controls.Add(this.panelHeader1);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "FormPRProcessingCmd";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			((System.ComponentModel.ISupportInitialize)(this.gvDetail)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridctrPRP)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvPRP)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelGrid)).EndInit();
			this.panelGrid.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.panelControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.lnkPrint.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lnkPrePRP.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblPrint.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
			this.panelControl2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}

/*
 * Declares the form's data tables, grid editors and layout controls. In InitializeComponent,
 * dsAccessRights is given all three tables, so the data helper can save the AccessRight table by
 * name, and the grid and its lookup editor are bound to the other two tables.
 */
#region Using(s) ...

using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Application;
using DevExpress.XtraGrid.Columns;

#endregion

namespace CYDETOR.TelroNex.GeneralMaint.UsersMaintenance {
	public partial class FormSetAccessRightGroup : DevExpress.XtraEditors.XtraForm
	{
		#region Declarations ... 

		private System.Data.DataSet dsAccessRights;

		/// <summary>
		/// Columns are ID, ImgIndex and Select. ImgIndex is an int that picks the user or group
		/// icon from imageList, and Select holds the action text chosen for that row.
		/// </summary>
		private System.Data.DataTable dtUsersGroups;
		private System.Data.DataColumn dataColumn7;
		private System.Data.DataColumn dataColumn8;
		private System.Data.DataColumn dataColumn9;

		/// <summary>
		/// InitializeComponent defines no columns here. AddAccessRight and RemoveAccessRight expect
		/// CmdID and UserID to exist once SuccessLoadAccessRightData has filled the table.
		/// </summary>
		private System.Data.DataTable dtAccessRight;

		/// <summary>
		/// Lookup source for the grid's Select column, with its single Select column used as both
		/// display and value member; Load fills it.
		/// </summary>
		private System.Data.DataTable dtSelection;
		private System.Data.DataColumn dataColumn1;

        /// <summary>
        /// Not created in InitializeComponent. StartForm assigns it, and Load, OK and the tree walk
        /// all read its focused node.
        /// </summary>
        internal DevExpress.XtraTreeList.TreeList myTreeList;
		private DevExpress.XtraEditors.CheckEdit chkKeepSetting;
		private DevExpress.XtraEditors.ProgressBarControl progressBarStatus;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
		private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnOK;
		private DevExpress.XtraGrid.Columns.GridColumn gridColID;
		private DevExpress.XtraGrid.Columns.GridColumn gridColimgIndex;
		private DevExpress.XtraGrid.Columns.GridColumn gridColSelect;
		private DevExpress.XtraGrid.GridControl gridSelectUsers;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewSelectUsers;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.Label lblStatusDesc;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Panel pnlStatus;
		private System.Windows.Forms.Panel pnlTitle;
		/// <summary>
		/// Holds the image list and is released in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#endregion
	}
}

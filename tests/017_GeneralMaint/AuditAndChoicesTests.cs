/*
 * Tests the maintenance commands and windows with no server behind them: each builds small
 * in-memory DataTables, makes the command or form through Offline.Command and sets the private
 * fields a method reads by reflection before calling it. The audit tests rely on DataRow original
 * and current versions, which is why every table is accepted before it is edited. The other tests
 * check the access rights table, the department list's rows and the entry type choices.
 */
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using CYDETOR.TelroNex.GeneralMaint.Address;
using CYDETOR.TelroNex.GeneralMaint.Area;
using CYDETOR.TelroNex.GeneralMaint.JournalType;
using CYDETOR.TelroNex.GeneralMaint.Project;
using CYDETOR.TelroNex.GeneralMaint.UsersMaintenance;
using Xunit;

namespace Tests.GeneralMaint
{
	/// <summary>The audit trail text a save leaves, the entry types a journal type offers, the rights a tick grants, and the list row a saved department refreshes.</summary>
	public class AuditAndChoicesTests
	{
		/// <summary>
		/// Returns a Modified row whose original version holds before and LastUpdate 1, and whose
		/// current version holds after and LastUpdate 2; AreaCode stays "N".
		/// </summary>
		private static DataRow Edited(string column, string before, string after)
		{
			DataTable table = new DataTable("Area");
			table.Columns.Add("AreaCode", typeof(string));
			table.Columns.Add(column, typeof(string));
			table.Columns.Add("LastUpdate", typeof(int));
			table.Rows.Add("N", before, 1);
			// Without this the row stays Added and has no original version to compare with.
			table.AcceptChanges();
			table.Rows[0][column] = after;
			table.Rows[0]["LastUpdate"] = 2;
			return table.Rows[0];
		}

		[Fact]
		public void AnEditedAreaIsAuditedByItsChangedColumnsOnly()
		{
			// The method is private, so reflection is the only way to reach it from here.
			MethodInfo generate = typeof(AreaCommand).GetMethod("GenerateAuditTrailEventMessage", BindingFlags.NonPublic | BindingFlags.Instance);
			string text = (string)generate.Invoke(Offline.Command<AreaCommand>(), new object[] { Edited("Description", "North", "North Zone") });
			// Newline normalizing: "\n" becomes "\r\n" and the doubled "\r\r" left from an
			// existing "\r\n" collapses back, so either line ending matches. LastUpdate also
			// changed but is absent from the expected text.
			Assert.Equal("Description: North to North Zone\r\n", text.Replace("\n", "\r\n").Replace("\r\r", "\r"));
		}

		[Fact]
		public void AnEditedAddressIsAuditedByItsChangedColumnsOnly()
		{
			string text = AddressCommand.GenerateAuditTrailEventMessage(Edited("Contact", "Ann", "Bob"));
			// Trim drops the trailing line break the message may end with.
			Assert.Equal("Contact: Ann to Bob", text.Trim());
		}

		[Fact]
		public void AUserLeavingAGroupIsAuditedByTheGroupsLeft()
		{
			DataSet ds = new DataSet();
			DataTable groups = ds.Tables.Add("UsersGroup");
			groups.Columns.Add("UserID", typeof(string));
			groups.Columns.Add("UserGroupID", typeof(string));
			groups.Rows.Add("ANN", "SALES");
			groups.Rows.Add("ANN", "STORE");
			groups.AcceptChanges();
			// Deleting rather than removing keeps the STORE row in the table as Deleted, so the
			// groups left can be found.
			groups.Rows[1].Delete();
			Users user = Offline.Command<Users>();
			// The groups before the edit, as the command would have held them since loading.
			typeof(Users).GetField("myOriUserGroupList", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(user, new List<string> { "SALES", "STORE" });
			// Before list comma-joined, then the list without the deleted group; the text before
			// the colon is not checked.
			Assert.EndsWith(": SALES,STORE to SALES", user.GenerateAuditTrailEventMessage(ds, "ANN").Trim());
		}

		[Fact]
		public void SelectingAllKeepsARightJustGrantedToOneUser()
		{
			DataTable rights = new DataTable("AccessRight");
			rights.Columns.Add("CmdID", typeof(string));
			rights.Columns.Add("UserID", typeof(string));
			DataTable users = new DataTable("Users");
			users.Columns.Add("ID", typeof(string));
			users.Columns.Add("Checked", typeof(bool));
			DataRow ann = users.Rows.Add("ANN", true);
			DataTable commands = new DataTable("Commands");
			commands.Columns.Add("CmdID", typeof(string));
			commands.Rows.Add("GM_USER_EDIT");

			CYDETOR.TelroNex.GeneralMaint.UsersMaintenance.FormAccessRights form = Offline.Command<CYDETOR.TelroNex.GeneralMaint.UsersMaintenance.FormAccessRights>();
			typeof(CYDETOR.TelroNex.GeneralMaint.UsersMaintenance.FormAccessRights).GetField("dtAccessRight", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, rights);
			MethodInfo update = typeof(CYDETOR.TelroNex.GeneralMaint.UsersMaintenance.FormAccessRights).GetMethod("UpdateSelectUsersToTable", BindingFlags.NonPublic | BindingFlags.Instance);
			update.Invoke(form, new object[] { ann, commands.DefaultView[0] });
			// The second call for the same user and command is the repeat that selecting all
			// makes; it must neither add a duplicate nor drop the row the first call added.
			update.Invoke(form, new object[] { ann, commands.DefaultView[0] });
			Assert.Equal(1, rights.Rows.Count);
			// Still Added, so the row was neither deleted nor accepted in between.
			Assert.Equal(DataRowState.Added, rights.Rows[0].RowState);
		}

		[Fact]
		public void ASavedDepartmentRefreshesItsRowInTheDepartmentWindow()
		{
			DataTable list = new DataTable("Dept");
			list.Columns.Add("DeptNo", typeof(string));
			list.Columns.Add("Description", typeof(string));
			list.PrimaryKey = new[] { list.Columns["DeptNo"] };
			list.Rows.Add("D1", "Sales");
			list.AcceptChanges();
			DataSet saved = new DataSet();
			// Clone copies the schema and primary key without the rows, so the saved row carries
			// the same DeptNo key as the list row.
			saved.Tables.Add(list.Clone());
			saved.Tables[0].Rows.Add("D1", "Sales");
			saved.Tables[0].AcceptChanges();
			saved.Tables[0].Rows[0]["Description"] = "Sales and Marketing";

			ProjectDeptCommand command = Offline.Command<ProjectDeptCommand>();
			// The command reads this field as the name of the key column.
			typeof(ProjectDeptCommand).GetField("myProjectCode", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(command, "DeptNo");
			FormProjectMaintenance form = Offline.Command<FormProjectMaintenance>();
			typeof(FormProjectMaintenance).GetField("myAcc", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, command);
			// The window finds its list through the tree's data source, so the refresh must reach
			// the list table through this view.
			typeof(FormProjectMaintenance).GetField("tlMain", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, new DevExpress.XtraTreeList.TreeList { DataSource = list.DefaultView });
			typeof(FormProjectMaintenance).GetMethod("UpdateDataSet", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(form, new object[] { saved, CYDETOR.Application.AsyncDataSetUpdateAction.Update });
			Assert.Equal("Sales and Marketing", list.Rows[0]["Description"]);
		}

		[Fact]
		public void EveryEntryTypeIsOfferedWithItsText()
		{
			// Four choices, in the order the journal type window offers them.
			DataTable table = DialogJournalTypeMaintenance.CreateEntryTypeTable();
			Assert.Equal(4, table.Rows.Count);
			Assert.Equal((int)EntryTypeEnum.JournalEntryOnly, table.Rows[1]["EntryType"]);
			Assert.Equal("Journal Entry Only", table.Rows[1]["Description"]);
			Assert.Equal("A/P Entry or Purchase Entry", table.Rows[3]["Description"]);
		}
	}
}

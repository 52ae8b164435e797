/*
 * Tests an optional BOM package entity built over an in-memory data set. Package creates master,
 * detail and link tables, gives the first two one accepted row each, and wraps them with an SQL
 * command whose action is set directly. The tests then check line adding under View, clearing
 * under Edit, copy rules and criteria SQL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex.Manufacturing.BOMOptional;
using Xunit;

namespace Tests.Manufacturing
{
	/// <summary>
	/// Optional BOM (part 010 BOMOptionalEntity): a package opened for viewing takes no new
	/// components or links, clearing the components counts as a change, a copy keeps its own key and code,
	/// and the search criteria build a condition for each property set.
	/// </summary>
	public class BOMOptionalTests
	{
		private static BOMOptionalEntity Package(BOMOptionalCommand.Action action)
		{
			DataSet ds = new DataSet();
			DataTable master = ds.Tables.Add("Master");
			master.Columns.Add("BOMOptionalKey", typeof(long));
			master.Columns.Add("BOMOptionalCode");
			master.Rows.Add(1L, "OPT-1");
			DataTable detail = ds.Tables.Add("Detail");
			detail.Columns.Add("DtlKey", typeof(long));
			detail.Columns.Add("SubItemCode");
			detail.Rows.Add(2L, "RAW-1");
			ds.Tables.Add("LinkDetail").Columns.Add("BOMOptionalLinkKey", typeof(long));
			// Accepting the rows makes HasChange start false and makes a cleared row become
			// Deleted rather than vanish, as an added row would.
			ds.AcceptChanges();
			BOMOptionalCommand command = new BOMOptionalCommandSQL();
			// Setting the action directly decides which operations the entity allows, such as View
			// refusing new lines.
			command.myAction = action;
			return new BOMOptionalEntity(command, ds);
		}

		[Fact]
		public void ViewedPackageTakesNoNewLines()
		{
			BOMOptionalEntity package = Package(BOMOptionalCommand.Action.View);
			// Assert.Throws matches the exact type, so this expects a plain Exception, not a
			// subclass.
			Assert.Throws<Exception>(() => package.AddDetail());
			Assert.Throws<Exception>(() => package.AddLinkDetail());
			Assert.Single(package.DetailTable.Rows);
		}

		[Fact]
		public void ClearingComponentsIsAChange()
		{
			BOMOptionalEntity package = Package(BOMOptionalCommand.Action.Edit);
			Assert.Equal(false, package.HasChange);
			package.ClearDetail();
			Assert.Equal(true, package.HasChange);
			Assert.Equal(DataRowState.Deleted, package.DetailTable.Rows[0].RowState);
		}

		[Fact]
		public void CopyLeavesKeyAndCode()
		{
			Assert.False(BOMOptionalEntity.CanCopyMasterField("BOMOptionalKey", false));
			Assert.False(BOMOptionalEntity.CanCopyMasterField("BOMOptionalCode", false));
			Assert.True(BOMOptionalEntity.CanCopyMasterField("Description", false));
		}

		[Fact]
		public void CriteriaSearchesByContractNo()
		{
			BOMOptionalCriteria criteria = new BOMOptionalCriteria();
			criteria.ContractNo = "C-1";
			List<SqlParameter> parameters = new List<SqlParameter>();
			// The set property becomes a parenthesised LIKE condition whose value travels in the
			// parameter list, not inside the SQL text.
			Assert.Equal("((ContractNo LIKE '%' + @ContractNo + '%'))", criteria.BuildSQL(parameters));
			Assert.Equal("C-1", parameters[0].Value);
		}
	}
}

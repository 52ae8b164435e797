/*
 * Builds an OpeningBalance with a project filter and a department filter, then compares its
 * ProjectTitle and DeptTitle with strings taken from the Localizer. The expected text therefore
 * follows whatever the string table holds.
 */
using System.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.GL;
using Xunit;
using GLStringId = CYDETOR.TelroNex.GL.CommonStringId;

namespace Tests.GL
{
	/// <summary>
	/// The opening balance's project and department choices: whatever name a window gives a mode
	/// (the list window's All/Default/Selected, the edit window's group names, the balance's own),
	/// the balance titles it as that mode.
	/// </summary>
	public class OpeningBalanceFilterTests
	{
		private static CYDETOR.TelroNex.GL.OpeningBalance.OpeningBalance Balance(ProjectFilterOption project, DeptFilterOption dept)
		{
			ProjectFilter projFilter = new ProjectFilter();
			projFilter.Option = project;
			// P1 and D1 are set in every mode, but only the modes that pick a single project or
			// department are expected to show them in the title.
			projFilter.ProjNo = "P1";
			DeptFilter deptFilter = new DeptFilter();
			deptFilter.Option = dept;
			deptFilter.DeptNo = "D1";
			// The nulls and empty tables passed here are enough for the two title properties this
			// test reads.
			return new CYDETOR.TelroNex.GL.OpeningBalance.OpeningBalance(Tests.Core.OfflineBook.Create("OpeningBalance"), null, new DataTable(), new DataTable(), null, projFilter, deptFilter);
		}

		[Fact]
		public void EachWindowsNameForAModeTitlesTheBalanceAsThatMode()
		{
			string allProjects = Localizer.GetString(GLStringId.AllProjects);
			string noProject = Localizer.GetString(GLStringId.DefaultNullProjects);
			string oneDept = Localizer.GetString(GLStringId.Dept_Parameter, "D1");

			// All and AllProject give the all-projects title, and Default, ProjectNotInGroup and a
			// new filter's default option give the no-project title. GroupProject names P1,
			// Selected names D1, and TopDept gives the no-department title.
			Assert.Equal(allProjects, Balance(ProjectFilterOption.All, DeptFilterOption.Selected).ProjectTitle);
			Assert.Equal(allProjects, Balance(ProjectFilterOption.AllProject, DeptFilterOption.GroupDept).ProjectTitle);
			Assert.Equal(noProject, Balance(ProjectFilterOption.Default, DeptFilterOption.PerDept).ProjectTitle);
			Assert.Equal(noProject, Balance(ProjectFilterOption.ProjectNotInGroup, DeptFilterOption.SubDept).ProjectTitle);
			Assert.Equal(noProject, Balance(new ProjectFilter().Option, DeptFilterOption.UserDept).ProjectTitle);
			Assert.Equal(Localizer.GetString(GLStringId.Project_Parameter, "P1"), Balance(ProjectFilterOption.GroupProject, DeptFilterOption.Selected).ProjectTitle);
			Assert.Equal(oneDept, Balance(ProjectFilterOption.All, DeptFilterOption.Selected).DeptTitle);
			Assert.Equal(Localizer.GetString(GLStringId.DefaultNullDepartment), Balance(ProjectFilterOption.All, DeptFilterOption.TopDept).DeptTitle);
		}
	}
}

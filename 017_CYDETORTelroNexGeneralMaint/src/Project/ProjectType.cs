/*
 * Two project kinds: Project, then Department, with underlying values 0 and 1.
 */
namespace CYDETOR.TelroNex.GeneralMaint.Project {
	public enum ProjectType {
		Project,
		Department,
	}
}

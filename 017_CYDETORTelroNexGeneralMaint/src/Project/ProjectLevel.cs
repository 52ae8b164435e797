/*
 * Two project levels: Top, then Sub, with underlying values 0 and 1.
 */
namespace CYDETOR.TelroNex.GeneralMaint.Project {
	public enum ProjectLevel {
		Top,
		Sub,
	}
}

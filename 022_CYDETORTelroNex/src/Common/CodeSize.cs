/*
 * Reads the declared maximum length of five code columns from the schema that DBSetting.GetSchema
 * returns for a one-column query.
 */
using CYDETOR.Localization;

using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.Common {
	public class CodeSize {
		public static int GetAccNoSize(DBSetting dbSetting) {
			// Columns[0] is the only column selected; DataColumn.MaxLength stays -1 when the
			// schema sets no limit.
			return dbSetting.GetSchema("SELECT AccNo FROM GLMast").Columns[0].MaxLength;
		}
		
		public static int GetProjNoSize(DBSetting dbSetting) {
			return dbSetting.GetSchema("SELECT ProjNo FROM Project").Columns[0].MaxLength;
		}
		
		public static int GetDeptNoSize(DBSetting dbSetting) {
			return dbSetting.GetSchema("SELECT DeptNo FROM Dept").Columns[0].MaxLength;
		}
		
		public static int GetLocationSize(DBSetting dbSetting) {
			return dbSetting.GetSchema("SELECT Location FROM Location").Columns[0].MaxLength;
		}
		
		public static int GetItemGroupSize(DBSetting dbSetting) {
			return dbSetting.GetSchema("SELECT ItemGroup FROM ItemGroup").Columns[0].MaxLength;
		}
	}
}

/*
 * Delegate shape for a callback that returns a DataTable, given three show flags: transaction
 * description, project and department.
 */
using System.Data;

namespace CYDETOR.TelroNex.GL.AccountBalanceInquiry
{
    public delegate DataTable InquireGLTransDelegate(bool showTransactionDescription, bool showProject, bool showDepartment);

}

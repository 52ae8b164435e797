/*
 * Holds a department filter option and department number; a new filter starts at NullDept with an
 * empty DeptNo.
 */
namespace CYDETOR.TelroNex.GL
{
    public class DeptFilter
    {
        /// <summary>
        /// Both fields are plain storage with no validation.
        /// </summary>
        DeptFilterOption myOption;
        string myDeptNo;

        public DeptFilter()
        {
            myOption = DeptFilterOption.NullDept;
            myDeptNo = "";
        }

        public DeptFilterOption Option
        {
            set { myOption = value; }
            get { return myOption; }
        }

        public string DeptNo
        {
            set { myDeptNo = value; }
            get { return myDeptNo; }
        }
    }
}

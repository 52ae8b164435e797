/*
 * Holds a project filter option and project number; a new filter starts at NullProject with an
 * empty ProjNo.
 */
namespace CYDETOR.TelroNex.GL
{
    public class ProjectFilter
    {
        /// <summary>
        /// Both fields are plain storage with no validation.
        /// </summary>
        ProjectFilterOption myOption;
        string myProjNo;

        public ProjectFilter()
        {
            myOption = ProjectFilterOption.NullProject;
            myProjNo = "";
        }

        public ProjectFilterOption Option
        {
            set { myOption = value; }
            get { return myOption; }
        }

        public string ProjNo
        {
            set { myProjNo = value; }
            get { return myProjNo; }
        }
    }
}

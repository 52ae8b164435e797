#region Using Clause
using System;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Tools.ChangeSize;
#endregion Using Clause

namespace CYDETOR.TelroNex.Tools.ChangeSize
{
    /// <summary>
    /// The four character column types whose declared size the tool can change.
    /// </summary>
    public enum ChangeSizeDataType 
    {
        /// <summary>
        /// Character data type
        /// </summary>
        Char,
        /// <summary>
        /// VarChar data type
        /// </summary>
        VarChar,
        /// <summary>
        /// NChar data type
        /// </summary>
        NChar,
        /// <summary>
        /// NVarChar data type
        /// </summary>
        NVarChar
    }
}

using System.Collections;
using System.Data;
using System.Text;

namespace CYDETOR.TelroNex.GL
{
    /// <summary>
    /// Builds the list inside an SQL IN (...) from values passed as parameters of the command.
    /// </summary>
    public static class ParamHelper
    {
        /// <summary>
        /// Adds one parameter per value, named @name0, @name1, ..., and returns their names joined
        /// by commas, e.g. "@AccNo0,@AccNo1". An empty (or null) list adds nothing and returns "",
        /// so the caller falls back to its own condition.
        /// </summary>
        public static string BuildParamSQL(IDbCommand cmd, string name, ICollection values)
        {
            StringBuilder sb = new StringBuilder();
            if (values == null)
                return "";
            int i = 0;
            foreach (object value in values)
            {
                string paramName = "@" + name + i.ToString();
                IDbDataParameter param = cmd.CreateParameter();
                param.ParameterName = paramName;
                param.Value = value;
                cmd.Parameters.Add(param);
                if (i > 0)
                    sb.Append(",");
                sb.Append(paramName);
                i++;
            }
            return sb.ToString();
        }
    }
}

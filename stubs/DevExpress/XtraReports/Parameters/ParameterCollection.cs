// Stand-in for DevExpress ParameterCollection: the parameters of a report, found by index or name.
using System.Collections.ObjectModel;

namespace DevExpress.XtraReports.Parameters
{
    public class ParameterCollection : Collection<Parameter>
    {
        /// <summary>The parameter with this name, or null.</summary>
        public Parameter this[string name]
        {
            get
            {
                foreach (Parameter p in this)
                    if (p.Name == name) return p;
                return null;
            }
        }

        public void AddRange(Parameter[] parameters)
        {
            foreach (Parameter p in parameters) Add(p);
        }
    }
}

// Stand-in for DevExpress Parameter: a named value a report can be given before printing.
using System;

namespace DevExpress.XtraReports.Parameters
{
    public class Parameter
    {
        public Parameter()
        {
            Name = string.Empty;
            Description = string.Empty;
            Type = typeof(string);
            Visible = true;
        }

        public string Name { get; set; }
        public string Description { get; set; }
        public Type Type { get; set; }
        public object Value { get; set; }
        public bool Visible { get; set; }
    }
}

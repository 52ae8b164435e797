// Stand-in for DevExpress XRBinding: binds a control property (usually Text) to a data member of a data source, e.g. "Master.MasterDetailRelation.SubTotal".
namespace DevExpress.XtraReports.UI
{
    public class XRBinding
    {
        private string myFormatString = string.Empty;

        public XRBinding(string propertyName, object dataSource, string dataMember)
        {
            PropertyName = propertyName;
            DataSource = dataSource;
            DataMember = dataMember ?? string.Empty;
        }

        public XRBinding(string propertyName, object dataSource, string dataMember, string formatString)
            : this(propertyName, dataSource, dataMember)
        {
            FormatString = formatString;
        }

        public string PropertyName { get; private set; }
        /// <summary>Null means the report's data source.</summary>
        public object DataSource { get; set; }
        public string DataMember { get; set; }

        /// <summary>A composite format such as "{0:#,0.00}" (or a plain .NET format); empty for none.</summary>
        public string FormatString
        {
            get { return myFormatString; }
            set { myFormatString = value ?? string.Empty; }
        }

        public XRControl Control { get; internal set; }
    }
}

// Stand-in for DevExpress ExportXmlProvider: writes exported grid rows to an XML file.
namespace DevExpress.XtraExport
{
    public class ExportXmlProvider : IExportProvider
    {
        public ExportXmlProvider(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; private set; }

        public void Export(ExportTable table)
        {
            table.WriteXml(FileName);
        }
    }
}

/*
 * Turns a ReportTemplate's XtraReport into XML bytes and back. ToBytes writes the report-level
 * settings as attributes of the root and the script source as a CDATA child, then one Control
 * element per band; WriteControl recurses into each control's bindings and children. FromBytes
 * parses the bytes, checks the root name and rebuilds a plain BaseReport, with ReadControl
 * recreating each control from its class name and nesting the children in document order. Booleans
 * are stored as "T" or "F" and numbers in the invariant culture, so the writer and the reader
 * agree.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.Report
{
    /// <summary>
    /// The stored form of a ReportTemplate (the Report table's ReportTemplate column, and the
    /// ".art" report files). This build has no report designer, so the form is its own XML: the
    /// report's name, type, data member, page orientation and scripts, then each band and control
    /// (type, name, text, place, size, visibility, font, alignment, data member of a detail
    /// report, bindings) with the controls it holds. Layouts saved by the product's designer are
    /// not in that form and cannot be read here: FromBytes refuses them.
    /// </summary>
    public static class ReportTemplateUtil
    {
        /// <summary>
        /// The writer and the reader share this root name; FromBytes refuses any other root.
        /// </summary>
        private const string RootName = "ReportTemplate";

        /// <summary>Writes the template to a report file (".art").</summary>
        public static void SaveReportFile(string fileName, ReportTemplate template)
        {
            if (template == null)
                throw new ArgumentNullException("template");
            File.WriteAllBytes(fileName, ToBytes(template));
        }

        public static byte[] ToBytes(ReportTemplate template)
        {
            XtraReport report = template.Report;
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement(RootName);
            doc.AppendChild(root);
            root.SetAttribute("Name", template.ReportName);
            root.SetAttribute("Type", template.ReportType);
            root.SetAttribute("DisplayName", report.DisplayName ?? "");
            root.SetAttribute("DataMember", report.DataMember ?? "");
            root.SetAttribute("Landscape", report.Landscape ? "T" : "F");
            // Stored by enum name. FromBytes parses it back with Enum.TryParse and keeps the
            // BaseReport default when the name does not parse.
            root.SetAttribute("ScriptLanguage", report.ScriptLanguage.ToString());
            root.SetAttribute("OnBeforePrint", report.Scripts.OnBeforePrint);
            XmlElement scripts = doc.CreateElement("Scripts");
            // CDATA keeps script text that contains characters such as < or & unescaped; FromBytes
            // reads it back through InnerText.
            scripts.AppendChild(doc.CreateCDataSection(report.ScriptsSource ?? ""));
            root.AppendChild(scripts);
            // Only the report's direct children, its bands, are written here; WriteControl
            // descends from them.
            foreach (XRControl control in report.Controls)
                root.AppendChild(WriteControl(doc, control));

            using (MemoryStream stream = new MemoryStream())
            {
                doc.Save(stream);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// The template stored in layout. A layout not in this build's form (for example one the
        /// product's report designer saved) is refused with NotSupportedException.
        /// </summary>
        public static ReportTemplate FromBytes(string reportName, string reportType, byte[] layout)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                // Null or empty bytes raise an XmlException so that they reach the same catch as
                // unparsable bytes; all three cases become one NotSupportedException naming the
                // report.
                if (layout == null || layout.Length == 0)
                    throw new XmlException("empty");
                using (MemoryStream stream = new MemoryStream(layout))
                    doc.Load(stream);
            }
            catch (XmlException)
            {
                throw new NotSupportedException("The layout of report " + reportName + " was not saved by this build, which has no report designer to read it.");
            }
            XmlElement root = doc.DocumentElement;
            // Well-formed XML with a different root is refused in the same way.
            if (root == null || root.Name != RootName)
                throw new NotSupportedException("The layout of report " + reportName + " was not saved by this build, which has no report designer to read it.");

            // Always a plain BaseReport: reportType goes only into the returned ReportTemplate and
            // plays no part in choosing the report class.
            BaseReport report = new BaseReport();
            report.DisplayName = root.GetAttribute("DisplayName");
            report.DataMember = root.GetAttribute("DataMember");
            // A missing attribute reads as an empty string, so Landscape then defaults to
            // portrait.
            report.Landscape = root.GetAttribute("Landscape") == "T";
            DevExpress.XtraReports.ScriptLanguage language;
            if (Enum.TryParse(root.GetAttribute("ScriptLanguage"), out language))
                report.ScriptLanguage = language;
            report.Scripts.OnBeforePrint = root.GetAttribute("OnBeforePrint");
            // Only Scripts and Control elements are read; other elements, text and comment nodes
            // are skipped.
            foreach (XmlNode node in root.ChildNodes)
            {
                XmlElement element = node as XmlElement;
                if (element == null)
                    continue;
                if (element.Name == "Scripts")
                    report.ScriptsSource = element.InnerText;
                else if (element.Name == "Control")
                    report.Controls.Add(ReadControl(element));
            }
            return new ReportTemplate(reportName, reportType, report);
        }

        private static XmlElement WriteControl(XmlDocument doc, XRControl control)
        {
            XmlElement element = doc.CreateElement("Control");
            element.SetAttribute("Type", control.GetType().Name);
            element.SetAttribute("Name", control.Name ?? "");
            element.SetAttribute("Text", control.Text ?? "");
            // The invariant culture keeps a dot as the decimal separator, as in "10,0,100.5,16". A
            // comma decimal would give "100,5" and split into five parts, which ReadControl
            // ignores.
            element.SetAttribute("Bounds", string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", control.LeftF, control.TopF, control.WidthF, control.HeightF));
            element.SetAttribute("Visible", control.Visible ? "T" : "F");
            // Name, size and style as an integer, so Tahoma 8pt bold gives "Tahoma,8,1". A font
            // name containing a comma gives more than three parts, and ReadControl then leaves the
            // font unchanged.
            element.SetAttribute("Font", string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", control.Font.Name, control.Font.Size, (int)control.Font.Style));
            element.SetAttribute("TextAlignment", control.TextAlignment.ToString());
            if (control is XtraReportBase)
                element.SetAttribute("DataMember", ((XtraReportBase)control).DataMember ?? "");
            // Each binding keeps its property, data member and format string; no data source is
            // written, and ReadControl rebinds with a null one.
            foreach (XRBinding binding in control.DataBindings)
            {
                XmlElement b = doc.CreateElement("Binding");
                b.SetAttribute("Property", binding.PropertyName ?? "");
                b.SetAttribute("DataMember", binding.DataMember ?? "");
                b.SetAttribute("Format", binding.FormatString ?? "");
                element.AppendChild(b);
            }
            foreach (XRControl child in control.Controls)
                element.AppendChild(WriteControl(doc, child));
            return element;
        }

        private static XRControl ReadControl(XmlElement element)
        {
            string typeName = element.GetAttribute("Type");
            // The Type attribute is the short class name that WriteControl wrote; for example,
            // "XRLabel" is looked up as DevExpress.XtraReports.UI.XRLabel in the assembly that
            // holds XRControl, so a class outside that namespace is not found.
            Type type = typeof(XRControl).Assembly.GetType("DevExpress.XtraReports.UI." + typeName);
            // Unknown types, non-controls, XtraReport types and abstract types are refused;
            // abstract types because Activator.CreateInstance cannot create them.
            if (type == null || !typeof(XRControl).IsAssignableFrom(type) || typeof(XtraReport).IsAssignableFrom(type) || type.IsAbstract)
                throw new NotSupportedException("Report control " + typeName + " is not known to this build.");
            XRControl control = (XRControl)Activator.CreateInstance(type);
            control.Name = element.GetAttribute("Name");
            control.Text = element.GetAttribute("Text");
            string[] bounds = element.GetAttribute("Bounds").Split(',');
            // Bounds are applied only when there are exactly four parts; a missing attribute
            // splits into one empty part and leaves the new control's default place and size.
            if (bounds.Length == 4)
            {
                control.LocationF = new PointF(ToFloat(bounds[0]), ToFloat(bounds[1]));
                control.SizeF = new SizeF(ToFloat(bounds[2]), ToFloat(bounds[3]));
            }
            // Any value but "F", including a missing attribute, leaves the control visible.
            control.Visible = element.GetAttribute("Visible") != "F";
            string[] font = element.GetAttribute("Font").Split(',');
            // The size and style parts are parsed with no guard, so malformed numbers throw
            // FormatException out of FromBytes.
            if (font.Length == 3)
                control.Font = new Font(font[0], ToFloat(font[1]), (FontStyle)int.Parse(font[2], CultureInfo.InvariantCulture));
            TextAlignment alignment;
            if (Enum.TryParse(element.GetAttribute("TextAlignment"), out alignment))
                control.TextAlignment = alignment;
            if (control is XtraReportBase)
                ((XtraReportBase)control).DataMember = element.GetAttribute("DataMember");
            foreach (XmlNode node in element.ChildNodes)
            {
                XmlElement child = node as XmlElement;
                if (child == null)
                    continue;
                if (child.Name == "Binding")
                {
                    string format = child.GetAttribute("Format");
                    // An empty Format attribute becomes null, giving a binding with no format
                    // string.
                    control.DataBindings.Add(new XRBinding(child.GetAttribute("Property"), null, child.GetAttribute("DataMember"), format.Length > 0 ? format : null));
                }
                else if (child.Name == "Control")
                    control.Controls.Add(ReadControl(child));
            }
            return control;
        }

        private static float ToFloat(string text)
        {
            return float.Parse(text, CultureInfo.InvariantCulture);
        }
    }
}

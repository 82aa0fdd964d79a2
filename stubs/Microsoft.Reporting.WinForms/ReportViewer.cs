// Stand-in for Microsoft.Reporting.WinForms.ReportViewer: a plain renderer. It reads the report
// definition (.rdlc) for its subreports, and writes the parameters and the rows of each data source as text.
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    public enum ZoomMode
    {
        Percent,
        FullPage,
        PageWidth
    }

    public class ReportViewer : UserControl
    {
        private readonly LocalReport _localReport = new LocalReport();
        private readonly TextBox _output;

        public ReportViewer()
        {
            _output = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, WordWrap = false };
            Controls.Add(_output);
        }

        public LocalReport LocalReport
        {
            get { return _localReport; }
        }

        /// <summary>
        /// These switches and ZoomMode are only stored, while the real viewer uses them to show or
        /// hide parts of its toolbar and to zoom the page.
        /// </summary>
        public bool ShowBackButton { get; set; }
        public bool ShowContextMenu { get; set; }
        public bool ShowCredentialPrompts { get; set; }
        public bool ShowDocumentMapButton { get; set; }
        public bool ShowFindControls { get; set; }
        public bool ShowParameterPrompts { get; set; }
        public bool ShowPromptAreaButton { get; set; }
        public bool ShowRefreshButton { get; set; }
        public bool ShowStopButton { get; set; }
        public ZoomMode ZoomMode { get; set; }

        /// <summary>The text of the last rendering.</summary>
        public string RenderedText
        {
            get { return _output.Text; }
        }

        /// <summary>
        /// Renders at once on the calling thread into the text box, and a failure becomes the shown
        /// text, while the real viewer processes the report in the background and shows errors in
        /// its own area.
        /// </summary>
        public void RefreshReport()
        {
            try
            {
                _output.Text = _localReport.Render();
            }
            catch (Exception ex)
            {
                _output.Text = ex.Message;
            }
        }
    }

    public class LocalReport
    {
        private readonly ReportDataSourceCollection _dataSources = new ReportDataSourceCollection();
        private readonly ReportParameterInfoCollection _parameters = new ReportParameterInfoCollection();

        public string ReportPath { get; set; }
        /// <summary>
        /// Never read here, because Render loads only ReportPath, while the real LocalReport can
        /// also load the definition from this embedded resource.
        /// </summary>
        public string ReportEmbeddedResource { get; set; }

        public ReportDataSourceCollection DataSources
        {
            get { return _dataSources; }
        }

        public event SubreportProcessingEventHandler SubreportProcessing;

        /// <summary>
        /// Any name is kept, even one the definition does not declare, while the real LocalReport
        /// throws for a parameter the report does not define.
        /// </summary>
        public void SetParameters(System.Collections.Generic.IEnumerable<ReportParameter> parameters)
        {
            foreach (ReportParameter parameter in parameters)
                _parameters.Set(parameter.Name, parameter.Values);
        }

        internal string Render()
        {
            if (string.IsNullOrEmpty(ReportPath) || !File.Exists(ReportPath))
                throw new FileNotFoundException("The report definition was not found.", ReportPath);
            XDocument definition = XDocument.Load(ReportPath);
            StringBuilder text = new StringBuilder();
            foreach (ReportParameterInfo parameter in _parameters)
                text.AppendLine(parameter.Name + ": " + string.Join(", ", parameter.Values));
            // Subreport parameters are bound to fields of the main data set: "=Fields!X.Value".
            var subreportParameters = definition.Descendants().Where(e => e.Name.LocalName == "Subreport")
                .SelectMany(s => s.Descendants().Where(e => e.Name.LocalName == "Parameter"))
                .Select(p => new
                {
                    Name = (string)p.Attribute("Name"),
                    Value = p.Elements().Where(e => e.Name.LocalName == "Value").Select(e => e.Value).FirstOrDefault()
                }).ToList();
            // Every data source is printed whatever its name, while the real report binds a source
            // only to the data set of the same name.
            foreach (ReportDataSource dataSource in _dataSources)
            {
                text.AppendLine("[" + dataSource.Name + "]");
                foreach (object row in AsRows(dataSource.Value))
                {
                    text.AppendLine(DescribeRow(row));
                    if (subreportParameters.Count > 0 && SubreportProcessing != null)
                    {
                        ReportParameterInfoCollection values = new ReportParameterInfoCollection();
                        foreach (var parameter in subreportParameters)
                            values.Set(parameter.Name, new[] { FieldValue(row, parameter.Value) });
                        SubreportProcessingEventArgs e = new SubreportProcessingEventArgs(values);
                        SubreportProcessing(this, e);
                        foreach (ReportDataSource sub in e.DataSources)
                            foreach (object subRow in AsRows(sub.Value))
                                text.AppendLine("  " + DescribeRow(subRow));
                    }
                }
            }
            return text.ToString();
        }

        private static IEnumerable AsRows(object value)
        {
            return value as IEnumerable ?? new[] { value };
        }

        private static string FieldValue(object row, string expression)
        {
            if (expression == null)
                return null;
            const string prefix = "=Fields!";
            if (!expression.StartsWith(prefix) || !expression.EndsWith(".Value"))
                return expression;
            string field = expression.Substring(prefix.Length, expression.Length - prefix.Length - ".Value".Length);
            PropertyDescriptor property = TypeDescriptor.GetProperties(row)[field];
            object value = property == null ? null : property.GetValue(row);
            return value == null ? null : value.ToString();
        }

        private static string DescribeRow(object row)
        {
            return string.Join(" | ", TypeDescriptor.GetProperties(row).Cast<PropertyDescriptor>()
                .Where(p => p.PropertyType == typeof(string) || p.PropertyType.IsValueType)
                .Select(p => p.Name + "=" + p.GetValue(row)));
        }
    }

    public class ReportParameter
    {
        public ReportParameter(string name, string value)
        {
            Name = name;
            Values = new System.Collections.Specialized.StringCollection();
            Values.Add(value);
        }

        public string Name { get; set; }
        public System.Collections.Specialized.StringCollection Values { get; private set; }
    }

    public class ReportParameterInfo
    {
        internal ReportParameterInfo(string name, System.Collections.Generic.IList<string> values)
        {
            Name = name;
            Values = values;
        }

        public string Name { get; private set; }
        public System.Collections.Generic.IList<string> Values { get; private set; }
    }

    public class ReportParameterInfoCollection : System.Collections.ObjectModel.ReadOnlyCollection<ReportParameterInfo>
    {
        internal ReportParameterInfoCollection()
            : base(new System.Collections.Generic.List<ReportParameterInfo>())
        {
        }

        public ReportParameterInfo this[string name]
        {
            get { return Items.FirstOrDefault(p => p.Name == name); }
        }

        internal void Set(string name, IEnumerable values)
        {
            ReportParameterInfo old = this[name];
            if (old != null)
                Items.Remove(old);
            Items.Add(new ReportParameterInfo(name, values.Cast<string>().ToList()));
        }
    }

    public class ReportDataSource
    {
        public ReportDataSource(string name, object dataSourceValue)
        {
            Name = name;
            Value = dataSourceValue;
        }

        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ReportDataSourceCollection : System.Collections.ObjectModel.Collection<ReportDataSource>
    {
    }

    public class SubreportProcessingEventArgs : EventArgs
    {
        private readonly ReportDataSourceCollection _dataSources = new ReportDataSourceCollection();

        internal SubreportProcessingEventArgs(ReportParameterInfoCollection parameters)
        {
            Parameters = parameters;
        }

        public ReportParameterInfoCollection Parameters { get; private set; }

        public ReportDataSourceCollection DataSources
        {
            get { return _dataSources; }
        }
    }

    public delegate void SubreportProcessingEventHandler(object sender, SubreportProcessingEventArgs e);
}

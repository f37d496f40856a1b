// Stand-in for combit List & Label (combit.Reporting.ListLabel): a renderer that is not served.
// It keeps the variables, fields and data it is given and writes them as the export file.
using combit.Reporting.DataProviders;
using combit.Reporting.DesignerExtensions;
using combit.Reporting.Repository;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace combit.Reporting
{
    public class ListLabelException : Exception
    {
        public ListLabelException(string message) : base(message) { }
    }

    public class LL_User_Aborted_Exception : ListLabelException
    {
        public LL_User_Aborted_Exception() : base("Cancelled by the user.") { }
    }

    public class ElementCollection : Dictionary<string, string>
    {
        public void Add(string name, double value) => this[name] = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        public new void Add(string name, string value) => this[name] = value ?? string.Empty;
        public void Add(string name, string value, LlFieldType type) => this[name] = value ?? string.Empty;
    }

    public class VariableCollection : ElementCollection { }

    public class FieldCollection : ElementCollection { }

    public class AutoDefineElementEventArgs : EventArgs
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public bool Suppress { get; set; }
    }

    public delegate void AutoDefineElementHandler(object sender, AutoDefineElementEventArgs e);

    public class ExportConfiguration
    {
        public ExportConfiguration(LlExportTarget target, string path, Stream project)
        {
            Target = target;
            Path = path;
            Project = project;
        }

        public LlExportTarget Target { get; }
        public string Path { get; }
        public Stream Project { get; }
        public bool ShowResult { get; set; }
    }

    public class ListLabel : IDisposable
    {
        public ListLabel() { Core = new LlCore(this); }

        public LlCore Core { get; }
        public VariableCollection Variables { get; } = new VariableCollection();
        public FieldCollection Fields { get; } = new FieldCollection();
        public string LicensingInfo { get; set; }
        public bool Printerless { get; set; }
        public LlProject AutoProjectType { get; set; }
        public string AutoProjectFile { get; set; }
        public DataBindingMode DataBindingMode { get; set; }
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public LlAutoMasterMode AutoMasterMode { get; set; }
        public List<DesignerFunction> DesignerFunctions { get; } = new List<DesignerFunction>();
        public IRepository FileRepository { get; set; }
        public event AutoDefineElementHandler AutoDefineField;

        /// <summary>Writes the export file: the layout's size, then one record a block, with every variable and field it defined.</summary>
        public void Export(ExportConfiguration configuration)
        {
            // The output is always plain text, whatever the target, and the layout stream is only
            // measured, never rendered; List & Label itself renders the project into the chosen
            // format, such as PDF or XLSX.
            StringBuilder output = new StringBuilder();
            output.AppendLine($"List & Label stand-in export ({configuration.Target}) of {AutoProjectFile} [{AutoProjectType}]");
            output.AppendLine($"Layout: {(configuration.Project == null ? 0 : configuration.Project.Length)} bytes");
            foreach (JToken record in Records())
            {
                Variables.Clear();
                Fields.Clear();
                IEnumerable<JValue> values = record is JContainer container ? container.Descendants().OfType<JValue>() : new[] { (JValue)record };
                foreach (JValue value in values)
                {
                    string name = value.Path.Substring(record.Path.Length).TrimStart('.').Replace("[", ".").Replace("]", string.Empty);
                    AutoDefineElementEventArgs e = new AutoDefineElementEventArgs { Name = name, Value = value.ToString() };
                    AutoDefineField?.Invoke(this, e);
                    if (!e.Suppress)
                        Variables.Add(e.Name, e.Value);
                }
                AppendPage(output);
            }
            WriteOutput(configuration.Path, output.ToString());
        }

        internal void AppendPage(StringBuilder output)
        {
            output.AppendLine("---");
            foreach (KeyValuePair<string, string> variable in Variables)
                output.AppendLine($"{variable.Key} = {variable.Value}");
            foreach (KeyValuePair<string, string> field in Fields)
                output.AppendLine($"  {field.Key} = {field.Value}");
        }

        internal static void WriteOutput(string path, string text)
        {
            path = path.Replace('\\', System.IO.Path.DirectorySeparatorChar);
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(path)));
            File.WriteAllText(path, text);
        }

        private IEnumerable<JToken> Records()
        {
            JsonDataProvider provider = DataSource as JsonDataProvider
                ?? (DataSource as DataProviderCollection)?.OfType<JsonDataProvider>().FirstOrDefault();
            if (provider == null)
                return new JToken[] { new JObject() };
            JToken root = JToken.Parse(provider.Json);
            JToken table = string.IsNullOrEmpty(DataMember) ? root : root[DataMember] ?? root;
            return table is JArray array ? array.Children() : new[] { table };
        }

        /// <summary>
        /// Dispose releases nothing here, whereas List &amp; Label frees its print job.
        /// </summary>
        public void Dispose() { }
    }

    /// <summary>The print loop of the core API: each LlPrint ends a page, LlPrintEnd writes the export file.</summary>
    public class LlCore
    {
        private readonly ListLabel _owner;
        private readonly Dictionary<string, string> _parameters = new Dictionary<string, string>();
        private readonly StringBuilder _output = new StringBuilder();

        internal LlCore(ListLabel owner) { _owner = owner; }

        /// <summary>
        /// The option and its value are ignored and 0 is returned, whereas List &amp; Label applies
        /// the option to the job.
        /// </summary>
        public int LlSetOption(LlOption option, int value) => 0;

        public int LlPrintWithBoxStart(LlProject project, string file, LlPrintMode mode, LlBoxType box, IntPtr window, string title)
        {
            if (!File.Exists(file))
                throw new ListLabelException("The project file was not found: " + file);
            _output.Clear();
            _output.AppendLine($"List & Label stand-in export of {file} [{project}]");
            return 0;
        }

        public int LlPrintSetOptionString(LlPrintOptionString option, string value) { _parameters[option.ToString()] = value; return 0; }

        public int LlXSetParameter(LlExtensionType type, string format, string key, string value) { _parameters[key] = value; return 0; }

        public int LlPrintResetProjectState() => 0;

        public int LlPrint() { _owner.AppendPage(_output); return 0; }

        public int LlPrintFields() { _output.AppendLine(string.Join(" | ", _owner.Fields.Select(f => f.Key + "=" + f.Value))); return 0; }

        public int LlPrintFieldsEnd() => 0;

        public int LlPrintEnd(int pages)
        {
            _parameters.TryGetValue("Export.Path", out string folder);
            _parameters.TryGetValue("Export.File", out string file);
            // Pages are written as text to Export.Path joined with Export.File, or to a file named
            // export, and the export format set through LlPrintSetOptionString is stored but not
            // used; List & Label writes the chosen export format.
            ListLabel.WriteOutput(Path.Combine(folder?.TrimEnd('\\') ?? string.Empty, file ?? "export"), _output.ToString());
            return 0;
        }
    }
}

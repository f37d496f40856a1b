/*
 * Runs one export from the command line. It checks that five positional arguments exist and copies
 * the optional name=value switches into static properties that stay readable for the whole
 * process. It then hands the positional values to LLExporter and prints the resulting code and
 * message. Any exception during the export becomes code 1 with the exception's message, and the
 * code is returned as the process exit code.
 */
using combit.Reporting;
using System;
using System.IO;
using System.Linq;

namespace SmartLabelWin
{
    public static class Program
    {
        public static string ConnectionString { get; set; } = string.Empty;
        public static bool IsFolderMode { get; set; }
        public static string RepositoryFolder { get; set; } = string.Empty;
        public static bool ShowMessageBoxes { get; set; }
        public static int ProjectID { get; set; }
        public static string JsonToSave { get; set; } = string.Empty;

        /// <summary>
        /// SmartLabel.Win.exe &lt;target&gt; &lt;layoutFolder&gt; &lt;data.json&gt; &lt;layout&gt; &lt;label|card|list&gt; [base64] [folder=&lt;repository&gt;] [connection=&lt;SQL Server&gt;] [project=&lt;id&gt;] [messages]
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length < 5)
            {
                Console.Error.WriteLine("Usage: SmartLabel.Win.exe <target> <layoutFolder> <data.json> <layout> <label|card|list> [base64] [folder=<repository>] [connection=<SQL Server>] [project=<id>] [messages]");
                return 1;
            }

            // Searches only the arguments after the fifth and takes the first that starts with the
            // name and "=". For example, "project=12" gives "12", a missing switch gives null, and
            // "folder=" gives an empty string, which still turns folder mode on.
            string Option(string name) => args.Skip(5).FirstOrDefault(a => a.StartsWith(name + "="))?.Substring(name.Length + 1);
            RepositoryFolder = Option("folder") ?? string.Empty;
            IsFolderMode = Option("folder") != null;
            ConnectionString = Option("connection") ?? string.Empty;
            ProjectID = int.Parse(Option("project") ?? "0");
            // This is an exact, case-sensitive match against every argument, positional ones
            // included.
            ShowMessageBoxes = args.Contains("messages");

            SmartLabelResponse response;
            try
            {
                LLExporter exporter = new LLExporter();
                exporter.SetLayoutType(args[4]);
                // The enum name is matched ignoring case, and an unknown name throws, which ends
                // in the code-1 response below.
                LlExportTarget target = (LlExportTarget)Enum.Parse(typeof(LlExportTarget), args[0], true);
                response = exporter.Export(target, false, Path.GetFullPath(args[1]), File.ReadAllText(args[2]), args[3], args.Contains("base64"));
            }
            catch (Exception exception)
            {
                response = new SmartLabelResponse { Code = 1, Message = exception.Message };
            }

            Console.WriteLine($"{response.Code}: {response.Message}");
            return response.Code;
        }
    }
}

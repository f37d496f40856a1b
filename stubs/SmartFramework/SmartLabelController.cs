// Stand-in for SmartFramework's SmartLabel bridge (SmartFramework.Sage50c.Controllers.SmartLabelController): hands a label job to the SmartLabel.Win program and lists the layouts of its repository.
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using NLog;
using SmartFramework.Core.Models;
using SmartFramework.Sage50c.Interfaces;
using SmartFramework.Sage50c.Models;

namespace SmartFramework.Sage50c.Controllers
{
    public class SmartLabelController
    {
        /// <summary>Environment variable with the path of SmartLabel.Win.exe (default: beside the running program).</summary>
        public const string ProgramVariable = "SMARTLABEL_WIN";

        public static string ProgramPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable(ProgramVariable);
                return string.IsNullOrEmpty(path) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SmartLabel.Win.exe") : path;
            }
        }

        /// <summary>
        /// Writes the job's data to &lt;tempPath&gt;/&lt;guid&gt;.json and runs SmartLabel.Win on it; the answer is SmartLabel's code and message
        /// (the output file, or its Base64 when base64 is set).
        /// </summary>
        public Task<SmartLabelResponse> CallSmartLabel(ISmartApp smartApp, SmartLabel smartLabel, string tempPath, string guid, bool debug,
            string repositoryFolder, string connectionString, bool base64, bool showMessages, Logger logger, bool useListLabelV2Parameters = false)
        {
            return Task.Run(() =>
            {
                string dataFile = Path.Combine(tempPath, guid + ".json");
                File.WriteAllText(dataFile, smartLabel.Json ?? string.Empty);
                try
                {
                    string layoutType = (smartLabel.LayoutType ?? string.Empty).EndsWith("Label", StringComparison.OrdinalIgnoreCase) ? "label"
                        : (smartLabel.LayoutType ?? string.Empty).EndsWith("Card", StringComparison.OrdinalIgnoreCase) ? "card" : "list";
                    string[] args = new[] { "Pdf", smartLabel.PathToLayouts, dataFile, smartLabel.LayoutID, layoutType }
                        .Concat(base64 ? new[] { "base64" } : new string[0])
                        .Concat(new[] { "folder=" + (string.IsNullOrEmpty(repositoryFolder) ? smartLabel.PathToLayouts : repositoryFolder) })
                        .Concat(string.IsNullOrEmpty(connectionString) ? new string[0] : new[] { "connection=" + connectionString })
                        .Concat(showMessages ? new[] { "messages" } : new string[0])
                        .ToArray();
                    string arguments = string.Join(" ", args.Select(Quote));
                    bool mono = Environment.OSVersion.Platform == PlatformID.Unix || Environment.OSVersion.Platform == PlatformID.MacOSX;
                    var start = new ProcessStartInfo(mono ? "mono" : ProgramPath, mono ? Quote(ProgramPath) + " " + arguments : arguments)
                    {
                        UseShellExecute = false,
                        RedirectStandardOutput = true,
                        RedirectStandardError = true,
                        CreateNoWindow = true
                    };
                    if (debug) logger?.Debug("SmartLabel: " + start.FileName + " " + start.Arguments);
                    using (Process process = Process.Start(start))
                    {
                        string output = process.StandardOutput.ReadToEnd();
                        string errors = process.StandardError.ReadToEnd();
                        process.WaitForExit();
                        string line = output.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).LastOrDefault()?.Trim() ?? string.Empty;
                        int colon = line.IndexOf(": ", StringComparison.Ordinal);
                        var response = colon > 0 && int.TryParse(line.Substring(0, colon), out int code)
                            ? new SmartLabelResponse { Code = code, Message = line.Substring(colon + 2) }
                            : new SmartLabelResponse { Code = process.ExitCode == 0 ? 1 : process.ExitCode, Message = (errors + output).Trim() };
                        if (response.Code != 0) logger?.Error("SmartLabel: " + response.Message);
                        return response;
                    }
                }
                finally
                {
                    if (!debug) File.Delete(dataFile);
                }
            });
        }

        /// <summary>
        /// The layouts of the app's project in SmartLabel's repository table (UX_SD_RepoItems) of the company: Value = the item ID,
        /// Text = its name (UIName of the descriptor); first an empty line when addEmptyLine is set.
        /// </summary>
        public static DataTable GetAvailableLayouts(ISmartApp smartApp, int appID, bool addEmptyLine)
        {
            var layouts = new DataTable();
            layouts.Columns.Add("Value", typeof(string));
            layouts.Columns.Add("Text", typeof(string));
            if (addEmptyLine) layouts.Rows.Add(string.Empty, string.Empty);
            DataTable items = smartApp.SageControllers.Query.DynamicSqlQueryV2("IF EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'UX_SD_RepoItems') "
                + "SELECT ItemID, Descriptor FROM UX_SD_RepoItems WHERE ProjectID = " + appID + " ORDER BY ItemID");
            if (!items.Columns.Contains("ItemID")) return layouts;
            foreach (DataRow item in items.Rows)
            {
                string descriptor = item["Descriptor"] as string ?? string.Empty;
                int name = descriptor.IndexOf("UIName.0=", StringComparison.Ordinal);
                layouts.Rows.Add(item["ItemID"], name < 0 ? item["ItemID"] : descriptor.Substring(name + 9).Split('\n', '\r', ';')[0]);
            }
            return layouts;
        }

        private static string Quote(string arg) => "\"" + (arg ?? string.Empty).Replace("\"", "\\\"") + "\"";
    }
}

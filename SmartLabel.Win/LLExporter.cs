/*
 * Turns JSON data and a List & Label layout into an exported file. It configures a ListLabel
 * instance, binds the JSON as variables, fields and a flattened data provider, and registers
 * designer functions described in JSON. Export finds the layout in the folder repository, on disk
 * or in the UX_SD_RepoItems table, writes the output beside the layout, and returns its path or
 * Base64 content. ExportPdfConsoleStyle instead reads a sidecar .json file and writes a PDF to the
 * application directory. _layoutType and _layoutExtension are shared fields read by Export, so
 * SetLayoutType or SetLayoutTypeV2 must run first for cards and lists.
 */
using combit.Reporting;
using combit.Reporting.DataProviders;
using combit.Reporting.DesignerExtensions;
using combit.Reporting.Repository;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SmartLabel.Common.Utilities;
using SmartLabel.Win.Helpers;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace SmartLabelWin
{
    /// <summary>
    /// One instance keeps the layout type, extension, licensing string and function definitions
    /// between calls, while each export builds its own ListLabel.
    /// </summary>
    public class LLExporter
    {
        /// <summary>
        /// The constructor reads Jiasdijasndksa from this object and sets its ConnectionString from
        /// Program.ConnectionString.
        /// </summary>
        SmartLabelCommon.SmartLabelCommon SmartLabelCommon { get; set; } = new SmartLabelCommon.SmartLabelCommon();
        /// <summary>
        /// Function list in the JSON shape of FunctionDefinition: one SQL-type function with a
        /// single parameter, so AddFunction gives it MinimalParameters and MaximumParameters of 1
        /// and attaches DbExecuteEvaluateFunction.
        /// </summary>
        private const string TestSqlFunctionDefinition = "[{ \"FunctionName\":\"SQL Function\", \"FunctionType\":\"SQL\", \"Description\":\"SQL Function\", \"GroupName\":\"SQL Function\", \"Functions\":[{\"Parameter\":\"teste\",\"ParameType\":\"All\"}] }]";
        /// <summary>
        /// Export reads this as AutoProjectType and passes it to the data binding; inside this
        /// class only SetLayoutType and SetLayoutTypeV2 change it.
        /// </summary>
        public LlProject _layoutType = LlProject.Label;
        /// <summary>
        /// Export appends this after a dot when no file carries the exact layout name, e.g. layout
        /// "Tag" becomes "Tag.lbl".
        /// </summary>
        public string _layoutExtension = "lbl";
        /// <summary>
        /// Filled by the constructor and assigned to each ListLabel in Export;
        /// ExportPdfConsoleStyle does not read it.
        /// </summary>
        private string _licensingInfo = string.Empty;
        /// <summary>
        /// Definition text that Export registers; it starts as TestSqlFunctionDefinition and
        /// nothing in this class reassigns it.
        /// </summary>
        private string _jsonFunctionSQL = TestSqlFunctionDefinition;

        // Deserialization definitions, based on: https://www.combit.net/markets3/portal/en/4335/52022/custom-functions-intro.html
        private class FunctionDefinition
        {
            public string FunctionName { get; set; } = string.Empty;
            public string FunctionType { get; set; } = string.Empty;
            public string Description { get; set; } = string.Empty;
            public string GroupName { get; set; } = string.Empty;
            /// <summary>
            /// AddFunction requires at least one entry here and maps at most the first four to
            /// parameter slots.
            /// </summary>
            public List<FunctionParameter> Functions { get; set; } = new List<FunctionParameter>();
        }

        /// <summary>
        /// One parameter entry of a FunctionDefinition; the JSON keys must match these property
        /// names, including ParameType.
        /// </summary>
        private class FunctionParameter
        {
            public string Parameter { get; set; } = string.Empty;
            /// <summary>
            /// Json.NET accepts either a number or a string matching an LlParamType member name, as
            /// in TestSqlFunctionDefinition.
            /// </summary>
            public LlParamType ParameType { get; set; }
        }


        /// <summary>
        /// Loads the licensing info and sets the connection string.
        /// </summary>
        public LLExporter()
        {
            // Passes Jiasdijasndksa and CryptoUtility.GenericKey to CryptoUtility.Decrypt and
            // keeps the result for every ListLabel built by Export.
            _licensingInfo = CryptoUtility.Decrypt(this.SmartLabelCommon.Jiasdijasndksa, CryptoUtility.GenericKey);
            this.SmartLabelCommon.ConnectionString = Program.ConnectionString;
        }

        /// <summary>
        /// Sets the type of layout to be used
        /// </summary>
        /// <param name="type">The layout type: label, card, or list</param>
        public void SetLayoutType(string type)
        {
            // Matching ignores case, and any other value falls back to a label with the lbl
            // extension; a null type throws NullReferenceException from ToLower.
            switch (type.ToLower())
            {
                case "label":
                    _layoutType = LlProject.Label;
                    _layoutExtension = "lbl";
                    break;
                case "card":
                    _layoutType = LlProject.Card;
                    _layoutExtension = "crd";
                    break;
                case "list":
                    _layoutType = LlProject.List;
                    _layoutExtension = "lst";
                    break;
                default:
                    _layoutType = LlProject.Label;
                    _layoutExtension = "lbl";
                    break;
            }
        }

        /// <summary>
        /// Sets the type of layout to be used
        /// </summary>
        /// <param name="type">The layout type: .lbl, .crd or .lst</param>
        public void SetLayoutTypeV2(string type)
        {
            // Takes an extension without its dot; unknown values select Label, but the text is
            // still stored as the extension below.
            switch (type.ToLower())
            {
                case "lbl":
                    _layoutType = LlProject.Label;
                    break;
                case "crd":
                    _layoutType = LlProject.Card;
                    break;
                case "lst":
                    _layoutType = LlProject.List;
                    break;
                default:
                    _layoutType = LlProject.Label;
                    break;
            }
            // Stored exactly as given, case included, so "LBL" selects Label and Export then looks
            // for "name.LBL".
            _layoutExtension = type;
        }

        /// <summary>
        /// Exports a List & Label report.
        /// </summary>
        /// <param name="target">The export target format, such as PDF, JPG, PNG, ZPL.</param>
        /// <param name="showResult">Whether to display the export result in a separate process (e.g., opening with Acrobat or a browser).</param>
        /// <param name="pathToLayout">The directory of the layout, also used as the output directory.</param>
        /// <param name="json">The JSON string containing the report data.</param>
        /// <param name="layoutToUse">The name of the layout, either the filename or the repository name.</param>
        /// <param name="convertToBase64">Whether to return the exported report as a Base64 string.</param>
        /// <returns>A <see cref="SmartLabelResponse"/> containing the export result, error code if any, and the output path or Base64 string.</returns>
        public SmartLabelResponse Export(LlExportTarget target, bool showResult, string pathToLayout, string json, string layoutToUse, bool convertToBase64 = false)
        {
            SmartLabelResponse response = new SmartLabelResponse { Code = 0 };
            json = json?.TrimStart('\uFEFF') ?? json; // Remove BOM if present

            try
            {
                // Changes the process-wide current directory to the layout folder and leaves it
                // there; a missing folder throws DirectoryNotFoundException, which none of the
                // catch clauses below handle.
                Directory.SetCurrentDirectory(pathToLayout);

                ListLabel listLabel = new ListLabel();
                // Publishes the JSON, with any BOM already stripped, on Program.JsonToSave before
                // the report runs.
                Program.JsonToSave = json;
                listLabel.AutoProjectType = _layoutType;
                listLabel.LicensingInfo = _licensingInfo;
                listLabel.DataBindingMode = DataBindingMode.Manual;
                listLabel.Printerless = true;

                // Binding comes first: SetDataSourceToWork assigns DataSource, DataMember and the
                // AutoDefineField handler, which then act when listLabel.Export runs.
                SetDataSourceToWork(listLabel, json, _layoutType);
                AddFunctionsToLL(listLabel, this._jsonFunctionSQL);

                // The exact name is tried first, so "Tag.lbl" is used as it is and "Tag" becomes
                // "Tag.lbl" through _layoutExtension.
                string layoutFileCandidate = Path.Combine(pathToLayout, layoutToUse);
                if (!File.Exists(layoutFileCandidate))
                {
                    layoutFileCandidate = Path.Combine(pathToLayout, layoutToUse + "." + _layoutExtension);
                }

                Stream input;

                // Resolution order is the folder repository when Program.IsFolderMode is set, then
                // the disk file found above, then the database table; in folder mode the disk
                // candidate is ignored.
                if (Program.IsFolderMode)
                {
                    IRepository repository = RepositoryHelper.GetCurrentRepository();
                    // A missing item throws InvalidOperationException, which the catch below turns
                    // into Code 1 carrying its message.
                    if (!repository.ContainsItem(layoutToUse))
                    {
                        throw new InvalidOperationException($"O layout '{layoutToUse}' não existe no repositório.");
                    }
                    listLabel.FileRepository = repository;
                    listLabel.AutoProjectFile = layoutToUse;

                    // The layout is copied into memory and rewound so ExportConfiguration reads it
                    // from the start.
                    MemoryStream buffer = new MemoryStream();
                    repository.LoadItem(layoutToUse, buffer, CancellationToken.None);
                    buffer.Position = 0;
                    input = buffer;
                }
                else if (File.Exists(layoutFileCandidate))
                {
                    listLabel.AutoProjectFile = layoutFileCandidate;
                    input = File.OpenRead(layoutFileCandidate);
                }
                else
                {
                    // With neither folder mode nor a file, the layout name is looked up as an
                    // ItemID in UX_SD_RepoItems.
                    listLabel.AutoProjectFile = layoutToUse;

                    RepositoryItem repoItem;
                    using (SqlConnection conn = new SqlConnection(Program.ConnectionString))
                    using (SqlCommand cmd = new SqlCommand("SELECT ItemID, Type, Descriptor, TimestampUTC FROM UX_SD_RepoItems WHERE ItemID = @id", conn))
                    {
                        cmd.Parameters.Add(new SqlParameter("@id", System.Data.SqlDbType.VarChar) { Value = layoutToUse });
                        conn.Open();
                        using (SqlDataReader reader = cmd.ExecuteReader())
                        {
                            // Columns go to RepositoryItem in the order ItemID, Descriptor, Type,
                            // with TimestampUTC read as an Int64 through DateTime.FromBinary; no
                            // matching row gives null.
                            repoItem = reader.Read()
                                ? new RepositoryItem(
                                    reader.GetString(0),
                                    reader.GetString(2),
                                    reader.GetString(1),
                                    DateTime.FromBinary(reader.GetInt64(3)))
                                : null;
                        }
                    }
                    // An unknown ID raises InvalidOperationException and ends as Code 1, before
                    // the second query runs.
                    if (repoItem == null)
                    {
                        throw new InvalidOperationException($"O layout '{layoutToUse}' não existe no repositório.");
                    }

                    byte[] content;
                    using (SqlConnection conn = new SqlConnection(Program.ConnectionString))
                    using (SqlCommand cmd = new SqlCommand("SELECT FileContent FROM UX_SD_RepoItems WHERE ItemID = @id", conn))
                    {
                        cmd.Parameters.Add(new SqlParameter("@id", System.Data.SqlDbType.VarChar) { Value = layoutToUse });
                        conn.Open();
                        using (SqlDataReader reader = cmd.ExecuteReader())
                        {
                            reader.Read();
                            // FileContent is read as a byte array and copied into a MemoryStream
                            // that is rewound before use.
                            content = (byte[])reader.GetValue(0);
                        }
                    }

                    MemoryStream buffer = new MemoryStream();
                    buffer.Write(content, 0, content.Length);
                    buffer.Position = 0;
                    input = buffer;
                }

                // Splitting on invalid file-name characters and joining the pieces drops them,
                // e.g. "Shelf:01" becomes "Shelf01".
                string fileToExport = string.Concat(layoutToUse.Split(Path.GetInvalidFileNameChars()));
                // Second-resolution stamp such as "Shelf01_yyyyMMddHHmmss"; two exports of one
                // layout within the same second get the same name.
                string exportStamp = $"{fileToExport}_{DateTime.Now:yyyyMMddHHmmss}";
                // The extension is the lower-cased enum name, e.g. LlExportTarget.Pdf gives
                // ".pdf", and the file goes into pathToLayout.
                ExportConfiguration config = new ExportConfiguration(target, $"{pathToLayout}\\{exportStamp}.{target.ToString().ToLower()}", input)
                {
                    ShowResult = showResult
                };

                listLabel.Export(config);

                // Stream and ListLabel are released once Export returns; the path below is rebuilt
                // from the same stamp and target as in config.
                input.Dispose();
                listLabel.Dispose();

                // Base64 mode reads the whole output file back into memory; otherwise Message
                // holds the full output path.
                response.Message = convertToBase64
                    ? Convert.ToBase64String(File.ReadAllBytes(Path.Combine(pathToLayout, exportStamp + "." + target.ToString().ToLower())))
                    : Path.Combine(pathToLayout, exportStamp + "." + target.ToString().ToLower());
            }
            catch (LL_User_Aborted_Exception)
            {
            }
            catch (ListLabelException ex)
            {
                // A message box appears only when Program.ShowMessageBoxes is set; either way the
                // caller gets Code 1 and the text prefixed "Information: ".
                if (Program.ShowMessageBoxes)
                {
                    MessageBox.Show("Information: " + ex.Message + "\n\nThis information was generated by a List & Label custom exception.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                response.Code = 1;
                response.Message = "Information: " + ex.Message;
            }
            catch (SqlException ex)
            {
                if (Program.ShowMessageBoxes)
                {
                    MessageBox.Show("Information: " + ex.Message, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                response.Code = 1;
                response.Message = "Information: " + ex.Message;
            }
            catch (InvalidOperationException ex)
            {
                // Covers the two missing-layout cases raised above as well as any other
                // InvalidOperationException from the calls in the try block.
                if (Program.ShowMessageBoxes)
                {
                    MessageBox.Show("Information: " + ex.Message, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                response.Code = 1;
                response.Message = "Information: " + ex.Message;
            }
            finally
            {
                // A user abort leaves Code 0 and Message null; File.Exists(null) is false, so the
                // caller receives an empty string, as with any other Code 0 path whose output file
                // is missing.
                if (response.Code == 0 && !convertToBase64 && !File.Exists(response.Message))
                {
                    response.Message = string.Empty;
                }
            }
            return response;
        }

        /// <summary>
        /// Console-friendly export: loads JSON sidecar, registers the SQL function,
        /// exports to PDF in the application directory, and returns the generated file path.
        /// </summary>
        public SmartLabelResponse ExportPdfConsoleStyle(string layoutPath)
        {
            var response = new SmartLabelResponse { Code = 0 };

            // Created outside the try so the finally block disposes it on every path.
            ListLabel listLabel = new ListLabel();
            try
            {
                // Both helpers can throw before any List & Label work starts; the general catch
                // reports them as Code 1.
                LlProject detectedType = DetectLayoutType(layoutPath);
                string json = LoadJsonForLayout(layoutPath);

                listLabel.AutoProjectType = detectedType;
                listLabel.LicensingInfo = "YOUR_LICENSING_INFO";
                listLabel.DataBindingMode = DataBindingMode.Manual;
                listLabel.AutoProjectFile = layoutPath;
                listLabel.Printerless = true;

                SetDataSourceToWork(listLabel, json, detectedType);
                // Uses the constant definition rather than _jsonFunctionSQL, so this path
                // registers the single SQL function.
                AddFunctionsToLL(listLabel, LLExporter.TestSqlFunctionDefinition);

                // Named after the layout file without its extension, e.g. "Tag.lbl" gives
                // "Tag_yyyyMMddHHmmss.pdf", written under AppContext.BaseDirectory rather than
                // beside the layout.
                string outputPath = $"{Path.GetFileNameWithoutExtension(layoutPath)}_{DateTime.Now:yyyyMMddHHmmss}.pdf";
                string pdfOutputPath = Path.Combine(AppContext.BaseDirectory, outputPath);

                // The using block closes the layout stream whether Export returns or throws.
                using (var input = File.OpenRead(layoutPath))
                {
                    ExportConfiguration config = new ExportConfiguration(
                        LlExportTarget.Pdf,
                        pdfOutputPath,
                        input)
                    {
                        ShowResult = true
                    };

                    listLabel.Export(config);
                    response.Message = pdfOutputPath;
                }
            }
            catch (LL_User_Aborted_Exception)
            {
                // An abort is not treated as an error: Code stays 0 and Message carries this text
                // instead of a path.
                response.Message = "Cancelled by user.";
            }
            catch (ListLabelException ex)
            {
                // Written in full to standard error, including the chain of inner exceptions.
                Console.Error.WriteLine("=== ListLabelException ===");
                PrintException(ex);
                response.Code = 1;
                response.Message = ex.Message;
            }
            catch (Exception ex)
            {
                // Any other exception, including the unknown-extension and missing-JSON errors
                // from the helpers, is logged with its type name and returned as Code 1.
                Console.Error.WriteLine($"=== {ex.GetType().FullName} ===");
                PrintException(ex);
                response.Code = 1;
                response.Message = ex.Message;
            }
            finally
            {
                listLabel.Dispose();
            }

            return response;
        }

        private static LlProject DetectLayoutType(string layoutPath)
        {
            // The extension is compared in lower case, so "TAG.LST" gives List; a path without an
            // extension yields "" and throws.
            string ext = Path.GetExtension(layoutPath).ToLowerInvariant();
            switch (ext)
            {
                case ".lbl":
                    return LlProject.Label;
                case ".crd":
                    return LlProject.Card;
                case ".lst":
                    return LlProject.List;
                default:
                    throw new InvalidOperationException($"Unrecognized layout extension '{ext}' for '{layoutPath}'. Expected .lbl, .lst, or .crd.");
            }
        }

        private static string LoadJsonForLayout(string layoutPath)
        {
            // The sidecar shares the layout's folder and base name, e.g. "Tag.lbl" reads
            // "Tag.json".
            string jsonPath = Path.ChangeExtension(layoutPath, ".json");
            if (!File.Exists(jsonPath))
            {
                throw new FileNotFoundException($"No matching JSON data file found for layout '{layoutPath}'. Expected '{jsonPath}'.", jsonPath);
            }
            return File.ReadAllText(jsonPath);
        }

        private static void PrintException(Exception ex)
        {
            Console.Error.WriteLine($"Message: {ex.Message}");
            Console.Error.WriteLine($"StackTrace:\n{ex.StackTrace}");
            Exception inner = ex.InnerException;
            // Follows InnerException until it is null, so causes print from the outermost inward.
            while (inner != null)
            {
                Console.Error.WriteLine($"--- Inner: {inner.GetType().FullName} ---");
                Console.Error.WriteLine($"Message: {inner.Message}");
                Console.Error.WriteLine($"StackTrace:\n{inner.StackTrace}");
                inner = inner.InnerException;
            }
        }

        /// <summary>
        /// Registers the functions from the JSON definition on the List & Label object.
        /// </summary>
        /// <param name="listLabel">The List & Label object.</param>
        /// <param name="jsonProperties">The JSON definition.</param>
        private void AddFunctionsToLL(ListLabel listLabel, string jsonProperties)
        {
            // Null or empty definition text registers nothing; text that is not a JSON array of
            // definitions makes Json.NET throw to the caller.
            if (string.IsNullOrEmpty(jsonProperties)) return;

            List<FunctionDefinition> functionsDefinition = JsonConvert.DeserializeObject<List<FunctionDefinition>>(jsonProperties);
            if (functionsDefinition == null || functionsDefinition.Count == 0) return;

            foreach (FunctionDefinition fd in functionsDefinition)
            {
                this.AddFunction(listLabel, fd.FunctionName, fd.FunctionType, fd.Description, fd.GroupName, fd.Functions);
            }
        }

        /// <summary>
        /// Builds a string-returning designer function with MinimalParameters 1 and
        /// MaximumParameters equal to the entry count, e.g. three entries allow one to three
        /// arguments.
        /// </summary>
        private void AddFunction(ListLabel listLabel, string functionName, string functionType, string description, string groupName, List<FunctionParameter> parameters)
        {
            DesignerFunction function = new DesignerFunction()
            {
                FunctionName = functionName,
                Description = description,
                GroupName = groupName,
                MinimalParameters = 1,
                MaximumParameters = parameters.Count,
                ResultType = LlParamType.String
            };

            // The list needs at least one entry, since an empty one throws
            // ArgumentOutOfRangeException here; an entry with an empty name leaves its slot unset
            // but still counts toward MaximumParameters.
            if (!string.IsNullOrEmpty(parameters[0].Parameter))
            {
                function.Parameter1 = new DesignerFunctionParameter(parameters[0].Parameter)
                {
                    Type = parameters[0].ParameType
                };
            }

            // Slots two to four are filled only when the list is long enough; entries past the
            // fourth never reach a slot.
            if (parameters.Count >= 2 && !string.IsNullOrEmpty(parameters[1].Parameter))
            {
                function.Parameter2 = new DesignerFunctionParameter(parameters[1].Parameter)
                {
                    Type = parameters[1].ParameType
                };
            }

            if (parameters.Count >= 3 && !string.IsNullOrEmpty(parameters[2].Parameter))
            {
                function.Parameter3 = new DesignerFunctionParameter(parameters[2].Parameter)
                {
                    Type = parameters[2].ParameType
                };
            }

            if (parameters.Count >= 4 && !string.IsNullOrEmpty(parameters[3].Parameter))
            {
                function.Parameter4 = new DesignerFunctionParameter(parameters[3].Parameter)
                {
                    Type = parameters[3].ParameType
                };
            }

            // Only functions typed "sql", in any case, get an evaluator; other types are
            // registered with no EvaluateFunction handler.
            if (string.Equals(functionType, "sql", StringComparison.OrdinalIgnoreCase))
            {
                function.EvaluateFunction += DbExecuteEvaluateFunction;
            }

            listLabel.DesignerFunctions.Add(function);
        }

        private void DbExecuteEvaluateFunction(object sender, EvaluateFunctionEventArgs e)
        {
            // Starting from null means a missing query yields a null result rather than a leftover
            // value.
            e.ResultValue = null;

            if (Program.IsFolderMode)
            {
                // In folder mode no database is queried, and the shared SqlFunctionNotSupported
                // value is returned instead.
                e.ResultValue = global::SmartLabelCommon.SmartLabelCommon.SqlFunctionNotSupported;
                return;
            }

            if (e.Parameter1 == null) return;

            string query = e.Parameter1.ToString();

            // Leading whitespace is ignored, so "  select ..." passes; the check runs on the raw
            // text before any parameter handling.
            if (!query.Trim().StartsWith("SELECT", StringComparison.InvariantCultureIgnoreCase))
            {
                e.ResultValue = "#ERROR - Query must start with SELECT #";
                return;
            }

            // Any semicolon is rejected, including one inside a quoted literal.
            if (query.Contains(';'))
            {
                e.ResultValue = "#ERROR - Multiple queries not allowed #";
                return;
            }

            // the values go in as parameters @1..@3; a template that quotes them ('@1') takes the parameter itself
            List<SqlParameter> parameters = new List<SqlParameter>();
            // Example: "SELECT Name FROM Items WHERE Id = '@1'" with Parameter2 = 42 becomes "...
            // WHERE Id = @1" with @1 = 42; a null argument skips only its own placeholder.
            if (e.Parameter2 != null) { query = query.Replace("'@1'", "@1"); parameters.Add(new SqlParameter("@1", e.Parameter2)); }
            if (e.Parameter3 != null) { query = query.Replace("'@2'", "@2"); parameters.Add(new SqlParameter("@2", e.Parameter3)); }
            if (e.Parameter4 != null) { query = query.Replace("'@3'", "@3"); parameters.Add(new SqlParameter("@3", e.Parameter4)); }

            try
            {
                using (SqlConnection cnn = new SqlConnection(Program.ConnectionString))
                {
                    cnn.Open();
                    using (SqlCommand cmd = cnn.CreateCommand())
                    {
                        cmd.CommandText = query;
                        cmd.Parameters.AddRange(parameters.ToArray());
                        // ExecuteScalar returns the first column of the first row, and null when
                        // there are no rows.
                        object obj = cmd.ExecuteScalar();
                        // Null and DBNull become an empty string, DateTime values use the
                        // "dd-MM-yyyy HH:mm" pattern, and everything else uses ToString.
                        e.ResultValue = obj == null || obj is DBNull ? "" :
                                obj is DateTime ? ((DateTime)obj).ToString("dd-MM-yyyy HH:mm", CultureInfo.CurrentCulture) :
                                obj.ToString();
                    }
                }
            }
            catch
            {
                // Any failure, from opening the connection to executing, shows this marker in the
                // report instead of propagating.
                e.ResultValue = "#ERROR IN QUERY#";
            }
        }

        /// <summary>
        /// Configures the data source for the List and Label object.
        /// </summary>
        /// <param name="ll">The List & Label object.</param>
        /// <param name="json">The JSON data.</param>
        private void SetDataSourceToWork(ListLabel ll, string json, LlProject layoutType)
        {
            ll.DataBindingMode = DataBindingMode.Manual;

            // This collection is what finally ends up as ll.DataSource.
            DataProviderCollection data = new DataProviderCollection();

            this.AddDataSource(ll, json, layoutType);

            if (!string.IsNullOrEmpty(json))
            {
                // Every scalar in the JSON also becomes a variable under the MyVariable prefix.
                this.AddVariables(ll, json, "MyVariable");
                // FlattenStructure with the root "CollectionMyVariable" exposes the same JSON as
                // tables.
                data.Add(new JsonDataProvider(json)
                {
                    FlattenStructure = true,
                    RootTableName = "CollectionMyVariable"
                });
            }
            // Assigned last, so it replaces the provider set in AddDataSource, while the
            // AutoMasterMode, DataMember and AutoDefineField handler set there remain; with empty
            // JSON the collection stays empty.
            ll.DataSource = data;
        }

        /// <summary>
        /// Adds the data source to the List and Label object.
        /// </summary>
        /// <param name="ll">The List & Label object.</param>
        /// <param name="json">The JSON data.</param>
        private void AddDataSource(ListLabel ll, string json, LlProject layoutType)
        {
            // Empty JSON leaves the DataSource and the AutoDefineField handler untouched.
            if (string.IsNullOrEmpty(json)) return;
            ll.AutoMasterMode = LlAutoMasterMode.AsFields;

            // Labels bind to the "label" member of the JSON, List and Card bind the whole
            // document, and any other project type is treated as a label.
            switch (layoutType)
            {
                case LlProject.Label:
                    ll.DataSource = new JsonDataProvider(json);
                    ll.DataMember = "label";
                    break;
                case LlProject.List:
                case LlProject.Card:
                    ll.DataSource = new JsonDataProvider(json);
                    break;
                default:
                    ll.DataSource = new JsonDataProvider(json);
                    ll.DataMember = "label";
                    break;
            }


            // A new handler capturing ll and layoutType is attached on each call; it decides where
            // each auto-defined element goes.
            ll.AutoDefineField += (object sender, AutoDefineElementEventArgs e) => LL_AutoDefineField(ll, e, layoutType);
        }

        private void LL_AutoDefineField(ListLabel ll, AutoDefineElementEventArgs e, LlProject layoutType)
        {
            // Suppress stops the default definition, so each element is added only by the code
            // below.
            e.Suppress = true;
            // In lists, names starting with "Table." become variables and all others fields, e.g.
            // "label.Name" becomes a field; labels and cards receive everything as variables.
            if (layoutType == LlProject.List)
            {
                if (e.Name.StartsWith("Table."))
                {
                    ll.Variables.Add(e.Name, e.Value);
                }
                else
                {
                    ll.Fields.Add(e.Name, e.Value);
                }
            }
            else
            {
                ll.Variables.Add(e.Name, e.Value);
            }
        }

        /// <summary>
        /// Recursively flattens JSON into dotted variable names, e.g. {"a":{"b":2}} with header
        /// MyVariable adds MyVariable.a.b = "2".
        /// </summary>
        private void AddVariables(ListLabel ll, string json, string header)
        {
            json = json.TrimStart().TrimEnd();
            // Text that is neither an object nor an array is treated as a bare property list, so
            // "b":2 becomes {"b":2} and then [{"b":2}]; the recursion below depends on this
            // wrapping.
            if (!json.StartsWith("{") && !json.StartsWith("["))
            {
                json = '{' + json + '}';
            }

            if (!json.StartsWith("["))
            {
                json = '[' + json + ']';
            }

            JArray jArrayElements = JsonConvert.DeserializeObject<JArray>(json);

            // Only object elements are read; other elements of the array are skipped.
            foreach (JObject jObject in jArrayElements.Children<JObject>())
            {
                foreach (JProperty jProperty in jObject.Properties())
                {
                    string propertyName = string.IsNullOrEmpty(header) ? jProperty.Name : header + "." + jProperty.Name;
                    // For an object value these are its child properties, each serialized on its
                    // own and passed back into this method with the dotted name as header.
                    List<JToken> values = jProperty.Values().AsEnumerable().ToList();
                    // Empty objects and arrays at any level add no variables.
                    if (jProperty.Value.Type == JTokenType.Object && values.Count() > 0)
                    {
                        values.ForEach(y => AddVariables(ll, JsonConvert.SerializeObject(y), propertyName));
                    }
                    else if (jProperty.Value.Type != JTokenType.Array && jProperty.Value.Type != JTokenType.Object)
                    {
                        // Scalars are stored as their ToString text.
                        ll.Variables.Add(propertyName, jProperty.Value.ToString());
                    }
                }
            }
        }
    }
}

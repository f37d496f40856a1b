using combit.Reporting;
using combit.Reporting.DesignerExtensions;
using combit.Reporting.Repository;
using Microsoft.Extensions.Logging.Abstractions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SmartLabel.Common.Repositories;
using SmartLabel.Common.Utilities;
using SmartLabel.Win.Helpers;
using SmartLabelWin;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Xunit;

namespace Suite.Tests
{
    public class SmartLabelTests
    {
        /// <summary>
        /// The built exe, which these tests run as a separate process.
        /// </summary>
        private static readonly string Exe = Path.Combine(Programs.OutputOf("SmartLabel.Win"), "SmartLabel.Win.exe");

        [Fact]
        public void SmartLabelWinStopsAtItsLicenceCheck()
        {
            string folder = Programs.TempFolder();
            File.WriteAllText(Path.Combine(folder, "data.json"), "{\"label\":[{\"name\":\"A\"}]}");
            // Exit code 1, output starting with "1: " and no PDF in the folder together show the
            // run stops at its licence check before exporting.
            var (code, output) = Programs.Run(Exe, $"pdf \"{folder}\" \"{Path.Combine(folder, "data.json")}\" etiqueta label folder={folder}");
            Assert.Equal(1, code);
            Assert.StartsWith("1: ", output);
            Assert.Empty(Directory.GetFiles(folder, "*.pdf"));

            (code, output) = Programs.Run(Exe, "pdf");
            Assert.Equal(1, code);
            Assert.Contains("Usage: SmartLabel.Win.exe", output);
        }

        /// <summary>
        /// A fixed UTC time, so the test can check that the timestamp survives a reopen.
        /// </summary>
        private static RepositoryItem Item(string id, string descriptor) => new RepositoryItem(id, descriptor, "lbl", new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc));

        private static string Load(IRepository repository, string id)
        {
            MemoryStream buffer = new MemoryStream();
            repository.LoadItem(id, buffer, CancellationToken.None);
            return Encoding.UTF8.GetString(buffer.ToArray());
        }

        [Fact]
        public void FolderRepositoryKeepsLayoutsAndItsIndexOnDisk()
        {
            string folder = Programs.TempFolder();
            FolderFileRepository repository = new FolderFileRepository(folder);
            repository.CreateOrUpdateItem(Item("Etiqueta", "UIName.0=Etiqueta"), null, new MemoryStream(Encoding.UTF8.GetBytes("layout v1")));
            // A null stream on a new item stores empty content.
            repository.CreateOrUpdateItem(Item("Vazia", "d"), null, null);
            // IDs match case-insensitively. This call updates Etiqueta's descriptor, keeps the
            // first casing of the ID and, because the stream is null, keeps the layout.
            repository.CreateOrUpdateItem(Item("etiqueta", "UIName.0=Nova"), null, null);

            // A fresh instance over the same folder reads the index back from disk.
            FolderFileRepository reopened = new FolderFileRepository(folder);
            Assert.Equal(new[] { "Etiqueta", "Vazia" }, reopened.GetAllItems().Select(i => i.InternalID));
            Assert.Equal("layout v1", Load(reopened, "ETIQUETA"));
            Assert.Equal("UIName.0=Nova", reopened.GetItem("Etiqueta").Descriptor);
            Assert.Equal(new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc), reopened.GetItem("Etiqueta").LastModificationUTC);
            Assert.Equal("", Load(reopened, "Vazia"));
            // An unknown ID gives null, not an exception.
            Assert.Null(reopened.GetItem("Outra"));

            reopened.SetItemMetadata("Vazia", "x=y");
            reopened.DeleteItem("Etiqueta");
            // Each check uses a new instance, which shows the delete and the metadata change were
            // written to disk.
            Assert.False(new FolderFileRepository(folder).ContainsItem("Etiqueta"));
            Assert.Equal("x=y", new FolderFileRepository(folder).GetItem("Vazia").Descriptor);
            Assert.Equal(2, Directory.GetFiles(folder).Length);

            // A missing folder throws instead of being created.
            Assert.Throws<DirectoryNotFoundException>(() => new FolderFileRepository(Path.Combine(folder, "nope")));
        }

        [Fact]
        public void RepositoryHelperRenamesLayoutInFolderMode()
        {
            string folder = Programs.TempFolder();
            // RepositoryHelper reads these static switches, so they must be set before
            // GetCurrentRepository. They stay set for the rest of the process.
            Program.IsFolderMode = true;
            Program.RepositoryFolder = folder;
            RepositoryHelper.GetCurrentRepository().CreateOrUpdateItem(Item("Etiqueta", "UIName.0=Etiqueta"), null, null);

            // The rename rewrites UIName.0 in the item's descriptor.
            RepositoryHelper.SetRepositoryItemProperties("Etiqueta", "Etiqueta de palete");

            Assert.IsType<FolderFileRepository>(RepositoryHelper.GetCurrentRepository());
            Assert.Contains("UIName.0=Etiqueta de palete", new FolderFileRepository(folder).GetItem("Etiqueta").Descriptor);
        }

        [Fact]
        public void ApiKeysLoadFromFileAndReloadWhenItChanges()
        {
            // CurrentDirectory is process-wide, and api.keys is written relative to it, so the old
            // value is restored in finally.
            string previous = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Programs.TempFolder();
            try
            {
                File.WriteAllText("api.keys", "[{\"owner\":\"Loja\",\"key\":\"k1\",\"created\":\"2026-01-01T00:00:00\"}]");
                FileApiKeyRepository repository = new FileApiKeyRepository(NullLogger<FileApiKeyRepository>.Instance);
                // on Mono the watcher also fires on the reload's own read, so it reloads on its own thread without end: ask until the new answer comes through
                bool Answers(string key, string owner)
                {
                    // Up to 100 tries 20 ms apart, about 2 s in all. An AggregateException from
                    // .Result during a reload counts as a failed try.
                    for (int i = 0; i < 100; i++, Thread.Sleep(20))
                        try { if (repository.GetApiKey(key).Result?.Owner == owner) return true; } catch (AggregateException) { }
                    return false;
                }
                // An unknown key gives a null owner rather than an exception.
                Assert.True(Answers("k1", "Loja") && Answers("k2", null));

                // The new file drops k1 and has no created field.
                File.WriteAllText("api.keys", "[{\"owner\":\"Armazem\",\"key\":\"k2\"}]");
                Assert.True(Answers("k2", "Armazem") && Answers("k1", null));
                // Every one of the 3000 lookups must return the new owner without throwing.
                Assert.All(Enumerable.Range(0, 3000), i => Assert.Equal("Armazem", repository.GetApiKey("k2").Result?.Owner)); // while it reloads
            }
            finally
            {
                File.Delete("api.keys"); // ends the reloads
                Environment.CurrentDirectory = previous;
            }
        }

        [Fact]
        public void CryptoRoundTripAndLayoutTypes()
        {
            string key = "0123456789abcdef0123456789abcdef";
            string cipher = CryptoUtility.Encrypt("licenca de teste", key);
            Assert.NotEqual("licenca de teste", cipher);
            Assert.Equal("licenca de teste", CryptoUtility.Decrypt(cipher, key));
            // Accented text round-trips unchanged.
            Assert.Equal("licença à Zürich", CryptoUtility.Decrypt(CryptoUtility.Encrypt("licença à Zürich", key), key));
            // Decrypting with a different key must fail; any exception type passes.
            Assert.ThrowsAny<Exception>(() => CryptoUtility.Decrypt(cipher, "fedcba9876543210fedcba9876543210"));

            // Both "CRD" and "list" are recognised, and an unrecognised code falls back to Label.
            Assert.Equal(LlProject.Card, Utilities.GetLayoutType("CRD"));
            Assert.Equal(LlProject.List, Utilities.GetLayoutType("list"));
            Assert.Equal(LlProject.Label, Utilities.GetLayoutType("unknown"));
        }

        [Fact]
        public void DesignerFunctionsComeFromTheirJsonDefinition()
        {
            // With SQL functions off, a SQL function returns SqlFunctionNotSupported instead of
            // running.
            SmartLabelCommon.SmartLabelCommon common = new SmartLabelCommon.SmartLabelCommon { SqlFunctionEnabled = false };
            common.AddFunctionsToLL("[{\"FunctionName\":\"Query\",\"FunctionType\":\"SQL\",\"Description\":\"d\",\"GroupName\":\"g\",\"Functions\":[{\"Parameter\":\"sql\",\"ParameType\":\"String\"},{\"Parameter\":\"p1\",\"ParameType\":\"All\"}]},"
                + "{\"FunctionName\":\"Outra\",\"FunctionType\":\"Text\",\"Functions\":[{\"Parameter\":\"x\"}]}]");

            // Functions are added in JSON order. The parameter count comes from each Functions
            // array, so Query has two parameters and no third.
            DesignerFunction query = common._listLabel.DesignerFunctions[0];
            Assert.Equal(2, common._listLabel.DesignerFunctions.Count);
            Assert.Equal(2, query.MaximumParameters);
            Assert.Equal("p1", query.Parameter2.Description);
            Assert.Null(query.Parameter3);
            Assert.Equal(SmartLabelCommon.SmartLabelCommon.SqlFunctionNotSupported, query.Evaluate("SELECT 1"));
            // A function whose type is not SQL evaluates to null here.
            Assert.Null(common._listLabel.DesignerFunctions[1].Evaluate("SELECT 1"));

            // Once enabled, the text is checked before it runs: it must start with SELECT and hold
            // a single statement.
            common.SqlFunctionEnabled = true;
            Assert.Equal("#ERROR - Query must start with SELECT #", query.Evaluate("DELETE FROM X"));
            Assert.Equal("#ERROR - Multiple queries not allowed #", query.Evaluate("SELECT 1; SELECT 2"));
        }

        [Fact]
        public void DataSourceDefinesLabelAndListElements()
        {
            string folder = Programs.TempFolder();
            SmartLabelCommon.SmartLabelCommon label = new SmartLabelCommon.SmartLabelCommon();
            // A top-level label array becomes the DataMember.
            label.AddDataSource("{\"label\":[{\"nome\":\"A\"},{\"nome\":\"B\"}]}");
            label._listLabel.Export(new ExportConfiguration(LlExportTarget.Pdf, Path.Combine(folder, "label.pdf"), null));
            Assert.Equal("label", label._listLabel.DataMember);
            // The exported file holds the last record's field text as readable text.
            Assert.Contains("nome = B", File.ReadAllText(Path.Combine(folder, "label.pdf")));

            SmartLabelCommon.SmartLabelCommon list = new SmartLabelCommon.SmartLabelCommon();
            list._listLabel.AutoProjectType = LlProject.List;
            // For a list project, an object's members become variables prefixed with the object's
            // name. A top-level scalar becomes a field only.
            list.AddDataSource("{\"Table\":{\"Doc\":\"FT 1\"},\"Linha\":\"L1\"}", LlProject.List);
            list._listLabel.Export(new ExportConfiguration(LlExportTarget.Pdf, Path.Combine(folder, "list.pdf"), null));
            Assert.Null(list._listLabel.DataMember);
            Assert.Equal("FT 1", list._listLabel.Variables["Table.Doc"]);
            Assert.Equal("L1", list._listLabel.Fields["Linha"]);
            Assert.False(list._listLabel.Variables.ContainsKey("Linha"));
        }

        [Fact]
        public void ReplicateLabelsWrapsEveryFormUnderLabel()
        {
            SmartLabelCommon.SmartLabelCommon common = new SmartLabelCommon.SmartLabelCommon();
            // An array is wrapped under label as it is, and a single object becomes a one-element
            // array. Input already under label keeps its items, and malformed JSON throws.
            Assert.Equal(2, ((JArray)JObject.Parse(common.ReplicateLabels("[{\"a\":1},{\"a\":2}]"))["label"]).Count);
            Assert.Equal(1, (int)JObject.Parse(common.ReplicateLabels("{\"a\":1}"))["label"][0]["a"]);
            Assert.Equal(3, ((JArray)JObject.Parse(common.ReplicateLabels("{\"label\":[1,2,3]}"))["label"]).Count);
            Assert.Throws<JsonReaderException>(() => common.ReplicateLabels("{\"a\":"));
        }
    }
}

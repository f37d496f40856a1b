using System.IO;
using Xunit;

namespace Suite.Tests
{
    public class LlPrintWorkerTests
    {
        private static readonly string Exe = Path.Combine(Programs.OutputOf("LlPrintWorker"), "LlPrintWorker.exe");

        private static string WriteJob(string folder, string copies)
        {
            string job = Path.Combine(folder, "job.json");
            File.WriteAllText(job, "{\"LayoutPath\":\"" + Path.Combine(folder, "a.lst") + "\",\"ExportFolder\":\"" + Path.Combine(folder, "out") + "\",\"FileName\":\"a.pdf\",\"CopyTexts\":" + copies
                + ",\"Variables\":[{\"Name\":\"Cabecalho.Documento.Copia\"},{\"Name\":\"Total\",\"Kind\":\"number\",\"Number\":2.5}],"
                + "\"Lines\":[[{\"Name\":\"Corpo.Produto.Referencia\",\"Text\":\"A1\"}]]}");
            return job;
        }

        [Fact]
        public void WithoutArgumentPrintsUsage()
        {
            var (code, output) = Programs.Run(Exe, "");
            Assert.Equal(1, code);
            Assert.Contains("Usage: LlPrintWorker.exe <job.json>", output);
        }

        [Fact]
        public void JobWithoutCopiesIsRefused()
        {
            string folder = Programs.TempFolder();
            var (code, output) = Programs.Run(Exe, WriteJob(folder, "[]"));
            Assert.Equal(1, code);
            Assert.Contains("The print job has no copies.", output);
            Assert.False(Directory.Exists(Path.Combine(folder, "out")));
        }

        [Fact]
        public void GoodJobCreatesExportFolderThenStopsAtLicence()
        {
            string folder = Programs.TempFolder();
            string ini = Path.Combine(Path.GetDirectoryName(Exe), "SmartAPI.ini");
            File.Delete(ini);
            var (code, output) = Programs.Run(Exe, WriteJob(folder, "[\"Original\",\"Duplicado\"]"));
            Assert.Equal(1, code);
            Assert.Contains("LLPrintLicense is empty.", output);
            Assert.True(Directory.Exists(Path.Combine(folder, "out")));

            File.WriteAllText(ini, "[Other]\nLLPrintLicense=x\n[Config]\n; licence\nllprintlicense = bm90LWEtY2lwaGVy\n");
            try
            {
                (code, output) = Programs.Run(Exe, WriteJob(folder, "[\"Original\"]"));
            }
            finally
            {
                File.Delete(ini);
            }
            Assert.Equal(1, code);
            Assert.Contains("LLPrintLicense could not be read.", output);
            Assert.False(File.Exists(Path.Combine(folder, "out", "a.pdf")));
        }
    }
}

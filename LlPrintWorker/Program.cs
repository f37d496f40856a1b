/*
 * Reads a JSON print job, fills a List & Label list project with variables and table lines, and
 * exports the result as one PDF in which each entry of CopyTexts adds another pass over the same
 * lines. Main takes the job path and Render drives the print session. The Define and Add helpers
 * turn each JSON value object (Name, Kind, Number or Text) into a typed engine variable or field.
 * The license comes from an INI file beside the executable and is decrypted before the engine is
 * created. Success prints "ok" and returns 0, and any exception is written to standard error and
 * returns 1.
 */
using combit.Reporting;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Security.Cryptography;

internal static class Program
{
    /// <summary>
    /// The loops compare the result of LlPrintFields and LlPrintFieldsEnd with this value and keep
    /// calling again while it comes back.
    /// </summary>
    private const int RepeatData = -998;

    /// <summary>
    /// Win32 INI reader used only by ReadLicense, which passes the StringBuilder's capacity as the
    /// size limit.
    /// </summary>
    [DllImport("kernel32", CharSet = CharSet.Unicode)]
    private static extern int GetPrivateProfileString(
        string section,
        string key,
        string def,
        StringBuilder ret,
        int size,
        string file);

    [DllImport("cmLL28.dll", EntryPoint = "LlSetOption")]
    private static extern int NativeSetOption(int job, int option, int value);

    [STAThread]
    private static int Main(string[] args)
    {
        // A missing argument and any failure inside Render both return 1, so a caller can tell
        // them apart only by the text on standard error.
        if (args.Length < 1 || String.IsNullOrWhiteSpace(args[0]))
        {
            Console.Error.WriteLine("Usage: LlPrintWorker.exe <job.json>");
            return 1;
        }

        try
        {
            Render(args[0]);
            Console.WriteLine("ok");
            return 0;
        }
        catch (Exception error)
        {
            Console.Error.WriteLine(error.Message);
            return 1;
        }
    }

    private static void Render(String jobPath)
    {
        // A missing key gives a null string or array here. CopyTexts must be present and
        // non-empty, while a missing Variables or Lines array is handled later by Define.
        JObject job = JObject.Parse(File.ReadAllText(jobPath));
        String layoutPath = job.Value<String>("LayoutPath");
        String exportFolder = job.Value<String>("ExportFolder");
        String fileName = job.Value<String>("FileName");
        JArray copies = (JArray)job["CopyTexts"];
        JArray variables = (JArray)job["Variables"];
        JArray lines = (JArray)job["Lines"];

        if (copies == null || copies.Count == 0)
        {
            throw new InvalidOperationException("The print job has no copies.");
        }

        // Any older PDF is deleted first, so the existence check after LlPrintEnd shows that this
        // run wrote the file.
        Directory.CreateDirectory(exportFolder);
        String pdfPath = Path.Combine(exportFolder, fileName);
        if (File.Exists(pdfPath))
        {
            File.Delete(pdfPath);
        }

        String licenseInfo = ReadLicense();
        NativeSetOption(0, 109, 1);
        using (ListLabel report = new ListLabel())
        {
            report.Core.LlSetOption((LlOption)109, 1);
            report.LicensingInfo = licenseInfo;
            report.Printerless = false;
            // Variables and fields are declared before LlPrintWithBoxStart, using the first copy
            // text and the first line. Placeholder fields are used when there are no lines.
            Define(report.Variables, variables, (String)copies[0]);
            Define(report.Fields, lines != null && lines.Count > 0 ? (JArray)lines[0] : null);

            report.Core.LlPrintWithBoxStart(
                LlProject.LL_PROJECT_LIST,
                layoutPath,
                LlPrintMode.LL_PRINT_EXPORT,
                LlBoxType.LL_BOXTYPE_NONE,
                IntPtr.Zero,
                String.Empty);
            report.Core.LlPrintSetOptionString(LlPrintOptionString.LL_PRNOPTSTR_EXPORT, "PDF");
            // Export.Path always ends in exactly one backslash, so both "out" and "out\" become
            // "out\".
            report.Core.LlXSetParameter(LlExtensionType.LL_EXTENSION_TYPE_EXPORT, "PDF", "Export.Path", exportFolder.TrimEnd('\\') + "\\");
            report.Core.LlXSetParameter(LlExtensionType.LL_EXTENSION_TYPE_EXPORT, "PDF", "Export.File", fileName);
            report.Core.LlXSetParameter(LlExtensionType.LL_EXTENSION_TYPE_EXPORT, "PDF", "Export.Quiet", "1");
            report.Core.LlXSetParameter(LlExtensionType.LL_EXTENSION_TYPE_EXPORT, "PDF", "Export.ShowResult", "0");

            // Each copy text reruns the whole project into the same PDF. For example,
            // ["Original","Duplicate"] gives two passes, and the project state is reset before
            // every pass after the first.
            for (int copy = 0; copy < copies.Count; copy++)
            {
                if (copy > 0)
                {
                    report.Core.LlPrintResetProjectState();
                }

                // Variables are redefined so that Cabecalho.Documento.Copia carries this pass's
                // copy text.
                Define(report.Variables, variables, (String)copies[copy]);
                report.Core.LlPrint();
                if (lines != null)
                {
                    foreach (JToken token in lines)
                    {
                        JArray line = (JArray)token;
                        Define(report.Fields, line);
                        // While a line is answered with RepeatData, LlPrint is called and the same
                        // line is sent again.
                        while (report.Core.LlPrintFields() == RepeatData)
                        {
                            report.Core.LlPrint();
                        }
                    }
                }

                // The loop body is empty because the condition itself calls LlPrintFieldsEnd again
                // until another code is returned.
                while (report.Core.LlPrintFieldsEnd() == RepeatData)
                {
                }
            }

            report.Core.LlPrintEnd(0);
        }

        if (!File.Exists(pdfPath))
        {
            throw new FileNotFoundException("List & Label reported no error but the PDF was not written.");
        }
    }

    /// <summary>
    /// The entry named Cabecalho.Documento.Copia takes the current copy text instead of its JSON
    /// value, and a null copy text becomes empty. Every array element must be a JSON object, or the
    /// cast in the loop throws.
    /// </summary>
    private static void Define(VariableCollection collection, JArray values, String copyText)
    {
        if (values == null)
        {
            return;
        }

        foreach (JObject value in values)
        {
            String name = value.Value<String>("Name");
            if (name == "Cabecalho.Documento.Copia")
            {
                collection.Add(name, copyText ?? String.Empty);
                continue;
            }
            Add(collection, name, value);
        }
    }

    private static void Define(FieldCollection collection, JArray values)
    {
        // With no line available, four fields are declared with empty or zero values so those
        // names still have definitions.
        if (values == null)
        {
            collection.Add("Corpo.Produto.Referencia", String.Empty);
            collection.Add("Corpo.Produto.Descricao", String.Empty);
            collection.Add("Corpo.Quantidade", 0.0);
            collection.Add("Corpo.Totais.TotalLinha", 0.0);
            return;
        }

        foreach (JObject value in values)
        {
            Add(collection, value.Value<String>("Name"), value);
        }
    }

    /// <summary>
    /// Kind "number" reads Number as a double, and "picture" passes Text as a drawing. Any other or
    /// missing Kind stores Text as a string, with null becoming empty. The FieldCollection overload
    /// below follows the same rules.
    /// </summary>
    private static void Add(VariableCollection collection, String name, JObject value)
    {
        if (value.Value<String>("Kind") == "number")
        {
            collection.Add(name, value.Value<double>("Number"));
        }
        else if (value.Value<String>("Kind") == "picture")
        {
            collection.Add(name, value.Value<String>("Text") ?? String.Empty, LlFieldType.LL_DRAWING);
        }
        else
        {
            collection.Add(name, value.Value<String>("Text") ?? String.Empty);
        }
    }

    private static void Add(FieldCollection collection, String name, JObject value)
    {
        if (value.Value<String>("Kind") == "number")
        {
            collection.Add(name, value.Value<double>("Number"));
        }
        else if (value.Value<String>("Kind") == "picture")
        {
            collection.Add(name, value.Value<String>("Text") ?? String.Empty, LlFieldType.LL_DRAWING);
        }
        else
        {
            collection.Add(name, value.Value<String>("Text") ?? String.Empty);
        }
    }

    /// <summary>
    /// Reads Config/LLPrintLicense from SmartAPI.ini in the application base directory, trims it,
    /// decrypts it and trims it again. An empty value before or after decryption, or a failed
    /// decryption, becomes an InvalidOperationException whose message Main prints.
    /// </summary>
    private static String ReadLicense()
    {
        StringBuilder license = new StringBuilder(4096);
        String iniPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SmartAPI.ini");
        GetPrivateProfileString("Config", "LLPrintLicense", String.Empty, license, license.Capacity, iniPath);
        String cipherText = license.ToString().Trim();
        if (cipherText.Length == 0)
        {
            throw new InvalidOperationException("LLPrintLicense is empty.");
        }

        try
        {
            cipherText = DecryptLicense(cipherText);
        }
        catch (Exception)
        {
            // The inner exception is replaced, so the reported message names the setting rather
            // than the decoding or cipher error.
            throw new InvalidOperationException("LLPrintLicense could not be read.");
        }

        if (String.IsNullOrWhiteSpace(cipherText))
        {
            throw new InvalidOperationException("LLPrintLicense is empty.");
        }
        return cipherText.Trim();
    }

    /// <summary>
    /// Decodes Base64, decrypts with AES in CBC mode and the default padding, and reads the
    /// plaintext as ASCII. Malformed Base64 or bad padding throws here, and ReadLicense reports
    /// that as its own error.
    /// </summary>
    private static string DecryptLicense(string cipherText)
    {
        byte[] cipherBytes = Convert.FromBase64String(cipherText);
        using (Aes aes = Aes.Create())
        {
            aes.Mode = CipherMode.CBC;
            aes.Key = Encoding.ASCII.GetBytes("REPLACE_WITH_32_BYTE_LICENSE_KEY");
            aes.IV = new byte[16];
            using (ICryptoTransform decryptor = aes.CreateDecryptor())
            {
                byte[] plainBytes = decryptor.TransformFinalBlock(cipherBytes, 0, cipherBytes.Length);
                return Encoding.ASCII.GetString(plainBytes);
            }
        }
    }
}

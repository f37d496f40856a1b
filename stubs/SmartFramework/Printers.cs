// Stand-in for SmartFramework's printers (SmartFramework.Core.Printers, SmartFramework.Sage50c.Printers, WindowsPrint):
// a printer is a folder named after it, under the folder set by SMARTFRAMEWORK_PRINTERS (default "printers" in the temp folder); printing copies the file there.
using System;
using System.IO;
using SmartFramework.Core.Interfaces;

namespace SmartFramework.Core.Utilities
{
    public static class WindowsPrint
    {
        public const string FolderVariable = "SMARTFRAMEWORK_PRINTERS";

        public static string PrintersFolder
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable(FolderVariable);
                return string.IsNullOrEmpty(folder) ? Path.Combine(Path.GetTempPath(), "printers") : folder;
            }
        }

        /// <summary>Sends the file to the printer: it lands in the printer's folder. Returns the path it was printed to.</summary>
        public static string Print(string printerName, string fileName)
        {
            if (string.IsNullOrEmpty(printerName)) throw new ArgumentException("No printer given.", nameof(printerName));
            if (!File.Exists(fileName)) throw new FileNotFoundException("Nothing to print.", fileName);
            string folder = Path.Combine(PrintersFolder, string.Join("_", printerName.Split(Path.GetInvalidFileNameChars())));
            Directory.CreateDirectory(folder);
            string target = Path.Combine(folder, Path.GetFileName(fileName));
            File.Copy(fileName, target, true);
            return target;
        }
    }
}

namespace SmartFramework.Core.Printers
{
    using SmartFramework.Core.Utilities;

    public class WindowsPrinter
    {
        private readonly ISmartApp _smartApp;

        public WindowsPrinter(ISmartApp SmartApp)
        {
            _smartApp = SmartApp;
        }

        public bool Print(string printerName, string fileName)
        {
            try
            {
                _smartApp?.Logger.Info("Printed " + fileName + " to " + WindowsPrint.Print(printerName, fileName));
                return true;
            }
            catch (Exception ex)
            {
                _smartApp?.Logger.Error(ex.Message);
                return false;
            }
        }
    }
}

namespace SmartFramework.Sage50c.Printers
{
    using SmartFramework.Core.Utilities;

    /// <summary>Sends the file's bytes unchanged (label printer languages such as ZPL).</summary>
    public class RawPrinter
    {
        private readonly ISmartApp _smartApp;

        public RawPrinter(ISmartApp smartApp)
        {
            _smartApp = smartApp;
        }

        public bool Print(string printerName, string fileName)
        {
            try
            {
                _smartApp?.Logger.Info("Sent " + fileName + " raw to " + WindowsPrint.Print(printerName, fileName));
                return true;
            }
            catch (Exception ex)
            {
                _smartApp?.Logger.Error(ex.Message);
                return false;
            }
        }
    }
}

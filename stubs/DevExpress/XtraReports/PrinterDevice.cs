// Stand-in for printing with DevExpress (DevExpress.XtraPrinting), written from this project's callers. The printer is
// a device: its stand-in appends each printed document to <printer>.txt in the folder named by NHAHANG_PRINTERS,
// else <system temp>/nhahang-printers.
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace DevExpress.XtraPrinting;

public static class PrinterDevice
{
    static readonly object Gate = new object();

    public static string Folder
    {
        get
        {
            string env = Environment.GetEnvironmentVariable("NHAHANG_PRINTERS");
            return string.IsNullOrEmpty(env) ? Path.Combine(Path.GetTempPath(), "nhahang-printers") : env;
        }
    }

    // The file of a printer: a null or empty name is "default"; characters other than letters, digits, '.', '-' and '_' become '_'.
    public static string FileOf(string printerName) =>
        Path.Combine(Folder, Regex.Replace(string.IsNullOrEmpty(printerName) ? "default" : printerName, @"[^\w.-]", "_") + ".txt");

    public static void Print(string printerName, string text)
    {
        lock (Gate)
        {
            Directory.CreateDirectory(Folder);
            File.AppendAllText(FileOf(printerName), text + new string('=', 40) + Environment.NewLine, new UTF8Encoding(false));
        }
    }
}

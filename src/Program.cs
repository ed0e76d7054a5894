/*
 * Silently runs two uninstallers from subfolders beside the executable, one after the other, then
 * deletes a key under the current user's registry hive. Each step waits for the previous one, so
 * the key is removed only after both setup programs exit.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace clean
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            string args, exePath;
            string folder = Path.GetDirectoryName(Application.ExecutablePath);

            // The escaped quotes put the log path directly after the f2 switch, with no space.
            args = "-s -removeonly -f2\"c:\\setup.log\"";
            exePath = folder + "\\Bison";

            System.Diagnostics.Process p = new System.Diagnostics.Process();
            p.StartInfo.FileName = exePath + "\\setup.exe";
            p.StartInfo.Arguments = args;
            p.StartInfo.CreateNoWindow = true;
            // CreateNoWindow only takes effect when the shell is not used.
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.WorkingDirectory = folder + "\\Bison";
            p.Start();
            // Blocking here keeps the two uninstallers from running at once.
            p.WaitForExit();


            args = "/uninst /s /f2\"c:\\setup.log\"";
            exePath = folder + "\\Chicony";

            System.Diagnostics.Process p2 = new System.Diagnostics.Process();
            p2.StartInfo.FileName = exePath + "\\setup.exe";
            p2.StartInfo.Arguments = args;
            p2.StartInfo.CreateNoWindow = true;
            p2.StartInfo.UseShellExecute = false;
            p2.StartInfo.WorkingDirectory = folder + "\\Chicony";
            p2.Start();
            p2.WaitForExit();


            // Passing false means an absent key throws nothing, though a key with subkeys still
            // throws.
            Registry.CurrentUser.DeleteSubKey("Software\\CCD", false);
        }
    }
}

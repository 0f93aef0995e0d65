using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Obsaro.Tests.UI
{
    /// <summary>
    /// Shows a form for a test, pumps its messages, and (when OBSARO_UI_SHOTS names a folder)
    /// saves a screenshot of the screen there, so that a run under Xvfb can be looked at.
    /// </summary>
    internal static class UiHost
    {
        /// <summary>Runs the form's pending messages for about ms milliseconds.</summary>
        public static void Pump(int ms)
        {
            Stopwatch oWatch = Stopwatch.StartNew();
            do
            {
                Application.DoEvents();
                Thread.Sleep(10);
            } while (oWatch.ElapsedMilliseconds < ms);
        }

        /// <summary>Pumps messages until bDone holds, for at most ms milliseconds.</summary>
        public static bool PumpUntil(Func<bool> bDone, int ms)
        {
            Stopwatch oWatch = Stopwatch.StartNew();
            while (!bDone())
            {
                if (oWatch.ElapsedMilliseconds > ms)
                    return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        /// <summary>A form of the given size holding oContent docked in it.</summary>
        public static Form Host(Control oContent, string sTitle, Size oSize)
        {
            Form oForm = new Form();
            oForm.Text = sTitle;
            oForm.StartPosition = FormStartPosition.Manual;
            oForm.Location = new Point(0, 0);
            oForm.Size = oSize;
            oContent.Dock = DockStyle.Fill;
            oForm.Controls.Add(oContent);
            return oForm;
        }

        public static void Shot(string sName)
        {
            string sFolder = Environment.GetEnvironmentVariable("OBSARO_UI_SHOTS");
            if (string.IsNullOrEmpty(sFolder))
                return;
            Pump(300);
            Directory.CreateDirectory(sFolder);
            using (Process oImport = Process.Start(new ProcessStartInfo("import", "-window root \"" + Path.Combine(sFolder, sName + ".png") + "\"") { UseShellExecute = false }))
                oImport.WaitForExit(10000);
        }
    }
}

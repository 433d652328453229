/*
 * Starts the Windows Forms application with visual styles and TextRenderer-based text drawing,
 * running FormMain until it closes.
 */
using System;
using System.Windows.Forms;

namespace Brilanor.XapCleaner
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
        }
    }
}

using System;
using System.Windows.Forms;

namespace TargetsTrackDemo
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
            // Blocks until Form1 closes; its FormClosed handler stops the video player.
            Application.Run(new Form1());
        }
    }
}

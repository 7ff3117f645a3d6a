/*
 * Starts the Windows Forms updater: it enables visual styles and runs UpdateForm on an STA thread
 * until the form closes.
 */
using System;
using System.Windows.Forms;

namespace Calmebex.PosLiveUpdate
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
            Application.Run(new UpdateForm());
        }
    }
}

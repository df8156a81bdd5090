/*
 * Starts the program: turns on visual styles and runs Form1 as the main window until it closes.
 */
using System;
using System.Windows.Forms;

namespace skyrim自动获取装备代码
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}

/*
 * Starts the WinForms message loop on an STA thread with Form1 as main window.
 */
using System;
using System.Windows.Forms;

namespace TorraTec
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new Form1());
        }
    }
}

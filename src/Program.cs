/*
 * Runs the Windows Forms message loop on an ExecuterForm built from the command-line arguments.
 */
using System;
using System.Windows.Forms;

namespace ExecuterForm
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.Run(new ExecuterForm(args));
        }
    }
}

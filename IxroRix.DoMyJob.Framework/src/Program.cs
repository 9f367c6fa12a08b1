/*
 * Runs the mainApplication window in a WinForms message loop on an STA thread until it closes.
 */
using System;
using System.Windows.Forms;
using IxroRix.DoMyJob.Framework.Forms;

namespace IxroRix.DoMyJob.Framework
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new mainApplication());
        }
    }
}

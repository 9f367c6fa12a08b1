/*
 * Runs Form1 in a WinForms message loop until that window closes.
 */
using System;
using System.Windows.Forms;

namespace IxroRix.ImageResizer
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

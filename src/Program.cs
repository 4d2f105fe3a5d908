/*
 * Runs the main form on a single-threaded apartment thread, as Windows Forms needs.
 */
using System;
using System.Windows.Forms;

namespace spread_win_richtextbox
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

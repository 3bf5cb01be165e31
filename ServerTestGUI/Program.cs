/*
 * Runs the server test window's message loop on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace ServerTestGUI
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new ServerTestGUI());
        }
    }
}

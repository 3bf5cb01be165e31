/*
 * Runs the ClientTestGUI window's message loop on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace ClientTestGUI
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new ClientTestGUI());
        }
    }
}

/*
 * Runs the options form as the application's main window until it closes.
 */
using System;
using System.Windows.Forms;

namespace go1984 {
    internal static class Program {
        [STAThread]
        private static void Main() {
            Application.Run(new OptionsForm());
        }
    }
}

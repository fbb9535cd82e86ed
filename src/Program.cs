/*
 * Runs the translation window; Main returns once that window closes.
 */
using System;
using System.Windows.Forms;

namespace Tran837X223A2
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new TranslationForm());
        }
    }
}

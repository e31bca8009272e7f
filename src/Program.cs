/*
 * Starts the program with one version's main window, chosen by the first command-line argument.
 */
using System;
using System.Windows.Forms;
using demo101.FromVersion;

namespace demo101
{
    public static class Program
    {
        /// <summary>
        /// The version on the command line (105, 106, 109, 111, 112) picks the window; with none, Form105.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // With no argument, "105" is used.
            Application.Run(CreateForm(args.Length > 0 ? args[0] : "105"));
        }

        public static MainForm CreateForm(string version)
        {
            // Any other string, "105" included, falls to the default and gives Form105; only an
            // exact "106", "109", "111" or "112" selects another form.
            switch (version)
            {
                case "106":
                    return new Form106();
                case "109":
                    return new Form109();
                case "111":
                    return new Form111();
                case "112":
                    return new Form112();
                default:
                    return new Form105();
            }
        }
    }
}

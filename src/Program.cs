/*
 * Builds the options form and the main form once as shared static instances, which the main form's
 * code reaches through these fields, then runs the main form's message loop until it closes.
 */
using System;
using System.Windows.Forms;


namespace OOMetaExtractor
{
    static class Program
    {
        public static FormOpciones FormOpcionesInstance = new FormOpciones();
        public static FormPrincipal FormPrincipalInstance = new FormPrincipal();
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(FormPrincipalInstance);
        }

    }

}

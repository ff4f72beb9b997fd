using System;
using System.IO;
using System.Windows.Forms;
using Common;
using BrightIdeasSoftware;

namespace ConversationEditor
{
    static class Program
    {
        static formMain form;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [System.STAThread]
        static void Main( string[] args )
        {
            // A file named on the command line is found from the folder the program is launched
            // from.
            args = Array.ConvertAll( args, Path.GetFullPath );

            // Relative paths resolve from the program folder wherever the program is launched
            // from.
            Directory.SetCurrentDirectory( Application.StartupPath );

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault( false );
            form = new formMain();

            // A single argument is opened as a file; any other count starts empty.
            if ( args.Length == 1 )
            {
                App.Open( args[0] );
            }

            Application.Run( form );
        }
    }
}

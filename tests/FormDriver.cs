using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ConversationEditor;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

namespace Tests
{
    /// <summary>
    /// Drives the main window as the program does: it is made and shown (Load, then Shown), and
    /// its menu handlers and fields are reached by name.
    /// </summary>
    static class FormDriver
    {
        /// <summary>
        /// A new empty folder under the temporary folder.
        /// </summary>
        public static string NewFolder()
        {
            string path = Path.Combine( Path.GetTempPath(), "cnvtest-" + Guid.NewGuid().ToString( "N" ) );
            Directory.CreateDirectory( path );
            return path;
        }

        /// <summary>
        /// Writes a file under folder, making its folders.
        /// </summary>
        public static string Write( string folder, string relativePath, byte[] data )
        {
            string path = Path.Combine( folder, relativePath );
            Directory.CreateDirectory( Path.GetDirectoryName( path ) );
            File.WriteAllBytes( path, data );
            return path;
        }

        /// <summary>
        /// A .qst file in the layout QuestInfo reads.
        /// </summary>
        public static byte[] Quest( int tasks )
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter( stream );
            writer.Write( new byte[] { (byte)'Q', (byte)'S', (byte)'T', (byte)'2' } );
            writer.Write( 1 );
            writer.Write( 7u );
            writer.Write( tasks );
            return stream.ToArray();
        }

        public static string SettingsPath( string name )
        {
            return (string)typeof( formMain ).GetField( name, BindingFlags.NonPublic | BindingFlags.Static ).GetValue( null );
        }

        /// <summary>
        /// Shows a new main window whose settings name buildDir as the build directory, with
        /// nothing open. The settings and recent files of earlier tests are removed first.
        /// </summary>
        public static formMain Start( string buildDir )
        {
            App.Close();
            App.SetLanguage( Common.Language.enUS );
            string config = SettingsPath( "configPath" );
            Directory.CreateDirectory( Path.GetDirectoryName( config ) );
            File.Delete( SettingsPath( "historyPath" ) );
            File.WriteAllText( config, "[Paths]\nResources=" + buildDir + "\n" );
            return Restart();
        }

        /// <summary>
        /// Shows a new main window over the settings that are there now, as a second start does.
        /// </summary>
        public static formMain Restart()
        {
            formMain form = new formMain();
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Calls a handler of the form, such as miFileNew_Click, as its menu item would.
        /// </summary>
        public static void Click( Form form, string handler )
        {
            Call( form, handler, EventArgs.Empty );
        }

        /// <summary>
        /// Calls a handler of the form with the event arguments args.
        /// </summary>
        public static void Call( Form form, string handler, object args )
        {
            MethodInfo method = form.GetType().GetMethod( handler, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance );
            method.Invoke( form, new object[] { form, args } );
            Application.DoEvents();
        }

        /// <summary>
        /// Types text into the box under the tree: a key goes down, then the text changes.
        /// </summary>
        public static RichTextBox Type( formMain form, string text )
        {
            RichTextBox box = Get<RichTextBox>( form, "boxText" );
            Call( form, "boxText_KeyDown", new KeyEventArgs( Keys.A ) );
            box.Text = text;
            Application.DoEvents();
            return box;
        }

        public static T Get<T>( Form form, string field )
        {
            return (T)form.GetType().GetField( field, BindingFlags.NonPublic | BindingFlags.Instance ).GetValue( form );
        }

        /// <summary>
        /// The next modal window that opens is handed to act while it is shown.
        /// </summary>
        public static void OnDialog( Action<Form> act )
        {
            List<Form> before = new List<Form>();
            foreach ( Form f in Application.OpenForms )
            {
                before.Add( f );
            }
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach ( Form f in Application.OpenForms )
                {
                    if ( !before.Contains( f ) && f.Visible && f.Modal )
                    {
                        timer.Stop();
                        timer.Dispose();
                        act( f );
                        return;
                    }
                }
            };
            timer.Start();
        }

        /// <summary>
        /// The next message box is answered with the button of that text, and its text is kept
        /// in shown.
        /// </summary>
        public static void Answer( string button, List<string> shown )
        {
            OnDialog( delegate ( Form box )
            {
                shown.Add( AllText( box ) );
                Find<Button>( box, button ).PerformClick();
            } );
        }

        /// <summary>
        /// The first control of that type under parent, or the one whose text (without '&') is
        /// text when text is given.
        /// </summary>
        public static T Find<T>( Control parent, string text = null ) where T : Control
        {
            foreach ( Control c in parent.Controls )
            {
                if ( c is T && ( text == null || c.Text.Replace( "&", "" ) == text ) )
                {
                    return (T)c;
                }
                T found = Find<T>( c, text );
                if ( found != null )
                {
                    return found;
                }
            }
            return null;
        }

        private static string AllText( Control parent )
        {
            string text = parent.Text;
            foreach ( Control c in parent.Controls )
            {
                text += "\n" + AllText( c );
            }
            return text;
        }
    }
}

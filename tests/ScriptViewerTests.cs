using System.IO;
using System.Text;
using System.Windows.Forms;
using Common;
using ConversationEditor;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The Script Viewer tab and the mod box, and the rules of ScriptViewer they rest on.
    /// </summary>
    public class ScriptViewerTests
    {
        private const string main = "-- base game\r\nfunction Greeting()\r\n  return true\r\nend\r\n\r\nfunction Quest.Start( id )\r\nend\r\n";
        private const string helpers = "function Helper:Run()\nend\nfunction Greeting()\nend\n";
        private const string mod = "\nfunction ModOnly()\nend\n";

        /// <summary>
        /// Base game scripts/main.lua (Windows line ends) and scripts/ai/helpers.lua, which defines
        /// Greeting again; mods/withscripts with its own main.lua; mods/empty without scripts.
        /// </summary>
        private static string BuildDir()
        {
            string dir = FormDriver.NewFolder();
            FormDriver.Write( dir, "scripts/main.lua", Encoding.ASCII.GetBytes( main ) );
            FormDriver.Write( dir, "scripts/ai/helpers.lua", Encoding.ASCII.GetBytes( helpers ) );
            FormDriver.Write( dir, "mods/withscripts/scripts/main.lua", Encoding.ASCII.GetBytes( mod ) );
            FormDriver.Write( dir, "mods/empty/readme.txt", new byte[] { 0 } );
            return dir;
        }

        /// <summary>
        /// Job 23: the base game's functions are listed, once each and sorted; picking one shows
        /// its file with the caret on its definition; choosing a mod lists the mod's functions and
        /// empties the viewer; the mod is chosen again after a restart.
        /// </summary>
        [Fact]
        public void ScriptViewerShowsFunctionsOfTheChosenMod()
        {
            formMain form = FormDriver.Start( BuildDir() );
            ComboBox functions = FormDriver.Get<ComboBox>( form, "comboScriptFunction" );
            RichTextBox box = FormDriver.Get<RichTextBox>( form, "boxScriptFunction" );
            ToolStripComboBox mods = FormDriver.Get<ToolStripComboBox>( form, "tbMod" );
            Assert.Equal( new[] { "Greeting", "Helper:Run", "Quest.Start" }, ScriptingTests.Items( functions ) );

            functions.SelectedIndex = 2;
            string text = main.Replace( "\r\n", "\n" );
            Assert.Equal( text, box.Text );
            Assert.Equal( text.IndexOf( "function Quest.Start" ), box.SelectionStart );
            functions.SelectedIndex = 1;
            Assert.Equal( helpers, box.Text );
            Assert.Equal( 0, box.SelectionStart );

            Assert.Equal( 3, mods.Items.Count );
            mods.SelectedIndex = mods.Items.IndexOf( "withscripts" );
            Assert.Equal( new[] { "ModOnly" }, ScriptingTests.Items( functions ) );
            Assert.Equal( "", box.Text );
            functions.SelectedIndex = 0;
            Assert.Equal( mod, box.Text );
            Assert.Equal( 1, box.SelectionStart );
            form.Close();

            form = FormDriver.Restart();
            Assert.Equal( "withscripts", FormDriver.Get<ToolStripComboBox>( form, "tbMod" ).Text );
            Assert.Equal( new[] { "ModOnly" }, ScriptingTests.Items( FormDriver.Get<ComboBox>( form, "comboScriptFunction" ) ) );
            Assert.Equal( new[] { "ModOnly" }, FormDriver.Get<string[]>( form, "functionNames" ) );
            form.Close();
        }

        /// <summary>
        /// A function of a second file is found in that file, and the main script's definition
        /// wins over a second one; a mod with no scripts, or no such mod, has no functions; an
        /// unknown name, or one of another mod, gives null.
        /// </summary>
        [Fact]
        public void FunctionsAreFoundInEveryScriptOfTheirFolder()
        {
            ScriptViewer viewer = new ScriptViewer( BuildDir(), @"scripts\main.lua" );
            ScriptViewer.FunctionInfo info = viewer.GetFunctionInfo( "", "Helper:Run" );
            Assert.Equal( Path.Combine( "scripts", "ai", "helpers.lua" ), info.file );
            Assert.Equal( helpers, viewer.GetScript( "", info.file ) );
            Assert.Equal( 0, info.location );
            info = viewer.GetFunctionInfo( "", "Greeting" );
            Assert.Equal( Path.Combine( "scripts", "main.lua" ), info.file );
            Assert.Equal( main.Replace( "\r\n", "\n" ).IndexOf( "function Greeting" ), info.location );

            Assert.Empty( viewer.GetFunctionNames( "empty" ) );
            Assert.Empty( viewer.GetFunctionNames( "missing" ) );
            Assert.Null( viewer.GetFunctionInfo( "", "Unknown" ) );
            Assert.Null( viewer.GetFunctionInfo( "", "ModOnly" ) );
            Assert.Null( viewer.GetFunctionInfo( "withscripts", "Greeting" ) );
        }
    }
}

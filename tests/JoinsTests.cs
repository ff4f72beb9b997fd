using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Common;
using ConversationEditor;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The clipboard commands of the Edit menu and the step menu, Copy Id (job 14), Set File
    /// Association (27), About and Online Help (29) and Hints (30), through their menu items.
    /// </summary>
    public class JoinsTests
    {
        private static void Menu( formMain form, string item )
        {
            FormDriver.Get<ToolStripMenuItem>( form, item ).PerformClick();
            Application.DoEvents();
        }

        private static void Select( formMain form, ConversationStep step )
        {
            FormDriver.Get<TreeListView>( form, "treeConversation" ).SelectedObject = step;
            Application.DoEvents();
        }

        /// <summary>
        /// The conversation shown with the tree focused, as the clipboard commands need.
        /// </summary>
        private static formMain ShowFocused( Conversation conversation )
        {
            formMain form = SpellingTests.Show( conversation, conversation.GetRoot() );
            TreeListView tree = FormDriver.Get<TreeListView>( form, "treeConversation" );
            tree.Focus();
            Application.DoEvents();
            Assert.True( tree.Focused );
            return form;
        }

        /// <summary>
        /// Cut, copy, paste and paste as link from the Edit menu and the step menu: a Speech pasted
        /// as a link makes a Link to that Speech, and a pasted Link, a Link pasted as a link and the
        /// links inside a pasted step point at the copied links' targets. Copy Id gives the FNV-1 hash of the root's enUS text.
        /// </summary>
        [Fact]
        public void ClipboardFromBothMenus()
        {
            Conversation conversation = new Conversation( Language.enUS, "Greeting" );
            ConversationStep bye = conversation.AddStep( ConversationStep.CreateSpeech( Language.enUS, "Bye" ) );
            ConversationStep leave = bye.AddStep( ConversationStep.CreateContinue( Language.enUS, "Leave" ) );
            ConversationStep stay = bye.AddStep( ConversationStep.CreateContinue( Language.enUS, "Stay" ) );
            ConversationStep back = bye.AddStep( ConversationStep.CreateLink( leave ) );
            ConversationStep idle = conversation.AddStep( ConversationStep.CreateSpeech( Language.enUS, "Idle" ) );
            formMain form = ShowFocused( conversation );

            Select( form, bye );
            Menu( form, "cmiCopy" );
            Select( form, leave );
            Menu( form, "cmiPasteAsLink" );
            Select( form, stay );
            Menu( form, "miEditPasteAsLink" );
            Assert.Same( bye, leave.GetSteps()[0].GetLink() );
            Assert.Same( bye, stay.GetSteps()[0].GetLink() );

            Select( form, stay.GetSteps()[0] );
            Menu( form, "cmiCut" );
            Assert.Empty( stay.GetSteps() );
            Select( form, idle );
            Menu( form, "miEditCut" );
            Assert.Equal( new[] { bye }, conversation.GetRoot().GetSteps() );
            Select( form, conversation.GetRoot() );
            Menu( form, "cmiPaste" );
            ConversationStep pasted = conversation.GetRoot().GetSteps()[1];
            Assert.Equal( "Idle", pasted.GetText( Language.enUS ) );

            Select( form, stay );
            Menu( form, "miEditCopy" );
            Select( form, pasted );
            Menu( form, "miEditPaste" );
            Assert.Equal( "Stay", pasted.GetSteps()[0].GetText( Language.enUS ) );
            Assert.NotSame( stay, pasted.GetSteps()[0] );

            Select( form, conversation.GetRoot() );
            Menu( form, "cmiCopyId" );
            Assert.Equal( "8C308390", Clipboard.GetText() );

            Select( form, back );
            Menu( form, "cmiCopy" );
            Select( form, pasted );
            Menu( form, "miEditPaste" );
            Assert.Equal( 2, pasted.GetSteps().Count );
            Assert.Same( leave, pasted.GetSteps()[1].GetLink() );
            Menu( form, "miEditPasteAsLink" );
            Assert.Same( leave, pasted.GetSteps()[2].GetLink() );

            // A pasted step keeps the links inside it.
            Select( form, bye );
            Menu( form, "miEditCopy" );
            Select( form, conversation.GetRoot() );
            Menu( form, "miEditPaste" );
            Assert.Same( leave, conversation.GetRoot().GetSteps()[2].GetSteps()[2].GetLink() );
            form.Close();
        }

        private static object DefaultValue( string key )
        {
            using ( RegistryKey opened = Registry.ClassesRoot.OpenSubKey( key ) )
            {
                return opened == null ? null : opened.GetValue( "" );
            }
        }

        /// <summary>
        /// Tools &gt; Set File Association writes the extension, description, icon and open
        /// command keys; the keys this test made are removed again.
        /// </summary>
        [Fact]
        public void SetFileAssociationWritesTheKeys()
        {
            List<string> made = new List<string>();
            foreach ( string key in new[] { ".cnv", "ConversationEditor.cnv" } )
            {
                if ( Registry.ClassesRoot.OpenSubKey( key ) == null )
                {
                    made.Add( key );
                }
            }
            formMain form = FormDriver.Start( FormDriver.NewFolder() );
            try
            {
                FormDriver.Answer( "OK", new List<string>() );
                Menu( form, "miToolsSetFileAssociation" );
                Assert.True( FormDriver.Get<ToolStripMenuItem>( form, "miToolsSetFileAssociation" ).Enabled );
                string exe = Application.ExecutablePath;
                Assert.Equal( "ConversationEditor.cnv", DefaultValue( ".cnv" ) );
                Assert.EndsWith( "CNV File", (string)DefaultValue( "ConversationEditor.cnv" ) );
                Assert.Equal( exe + ",1", DefaultValue( @"ConversationEditor.cnv\DefaultIcon" ) );
                Assert.Equal( "\"" + exe + "\" \"%1\"", DefaultValue( @"ConversationEditor.cnv\shell\open\command" ) );
            }
            finally
            {
                foreach ( string key in made )
                {
                    Registry.ClassesRoot.DeleteSubKeyTree( key, false );
                }
                form.Close();
            }
        }

        /// <summary>
        /// Help &gt; About shows the program's version and its button closes it; Help &gt; Online
        /// Help hands the help address to the system's URL handler (xdg-open, here a stand-in
        /// first on PATH that records its argument).
        /// </summary>
        [Fact]
        public void AboutAndOnlineHelp()
        {
            formMain form = FormDriver.Start( FormDriver.NewFolder() );
            string text = null;
            FormDriver.OnDialog( delegate ( Form about )
            {
                text = FormDriver.Find<Label>( about ).Text;
                FormDriver.Find<Button>( about, "OK" ).PerformClick();
            } );
            Menu( form, "miHelpAbout" );
            Assert.Contains( typeof( formMain ).Assembly.GetName().Version.ToString(), text );

            string folder = FormDriver.NewFolder();
            string record = Path.Combine( folder, "url" );
            string handler = FormDriver.Write( folder, "xdg-open", System.Text.Encoding.ASCII.GetBytes( "#!/bin/sh\necho \"$1\" > " + record + ".tmp && mv " + record + ".tmp " + record + "\n" ) );
            Process.Start( "chmod", "+x " + handler ).WaitForExit();
            string path = Environment.GetEnvironmentVariable( "PATH" );
            Environment.SetEnvironmentVariable( "PATH", folder + ":" + path );
            try
            {
                Menu( form, "miHelpOnlineHelp" );
                for ( int i = 0; i < 50 && !File.Exists( record ); ++i )
                {
                    Thread.Sleep( 100 );
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable( "PATH", path );
                form.Close();
            }
            string url = (string)typeof( formMain ).GetField( "helpUrl", BindingFlags.NonPublic | BindingFlags.Static ).GetValue( null );
            Assert.Equal( url + "\n", File.ReadAllText( record ) );
        }

        /// <summary>
        /// View &gt; Hints turns the tree's hint off and on; the choice is kept after a restart.
        /// </summary>
        [Fact]
        public void HintsOnAndOff()
        {
            formMain form = FormDriver.Start( FormDriver.NewFolder() );
            ToolTip tip = FormDriver.Get<ToolTip>( form, "toolTip" );
            Assert.NotEqual( "", tip.GetToolTip( FormDriver.Get<TreeListView>( form, "treeConversation" ) ) );
            Assert.True( tip.Active );
            Menu( form, "miViewHints" );
            Assert.False( FormDriver.Get<ToolStripMenuItem>( form, "miViewHints" ).Checked );
            Assert.False( tip.Active );
            form.Close();

            form = FormDriver.Restart();
            Assert.False( FormDriver.Get<ToolTip>( form, "toolTip" ).Active );
            Menu( form, "miViewHints" );
            Assert.True( FormDriver.Get<ToolStripMenuItem>( form, "miViewHints" ).Checked );
            Assert.True( FormDriver.Get<ToolTip>( form, "toolTip" ).Active );
            form.Close();
        }
    }
}

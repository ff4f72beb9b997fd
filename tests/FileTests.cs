using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Common;
using ConversationEditor;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Start, the file commands, the recent list and the settings kept between runs.
    /// </summary>
    public class FileTests
    {
        /// <summary>
        /// root - Speech (flags, voiceover, two languages) - Continue - Speech - End, Link to the
        /// Continue; Random - Speech - Accept, Decline; Generic.
        /// </summary>
        private static Conversation Sample()
        {
            Conversation conversation = new Conversation( Language.enUS, "Greeting" );
            ConversationStep speech = conversation.AddStep( ConversationStep.CreateSpeech( Language.enUS, "Hello" ) );
            speech.SetText( Language.deDE, "Hallo" );
            speech.SetFlags( ConversationStep.Flag.OnceOnly | ConversationStep.Flag.Unimportant );
            speech.SetAudioFile( "sounds/hello.wav" );
            ConversationStep next = speech.AddStep( ConversationStep.CreateContinue( Language.enUS, "Go on" ) );
            ConversationStep second = next.AddStep( ConversationStep.CreateSpeech( Language.enUS, "Bye" ) );
            second.AddStep( ConversationStep.CreateEnd( Language.enUS, "End" ) );
            second.AddStep( ConversationStep.CreateLink( next ) );
            ConversationStep random = conversation.AddStep( ConversationStep.CreateRandom( Language.enUS, "" ) );
            ConversationStep option = random.AddStep( ConversationStep.CreateSpeech( Language.enUS, "Maybe" ) );
            option.AddStep( ConversationStep.CreateAccept( Language.enUS, "Yes" ) );
            option.AddStep( ConversationStep.CreateDecline( Language.enUS, "No" ) );
            conversation.AddStep( ConversationStep.CreateGeneric() );
            return conversation;
        }

        private static string Describe( ConversationStep step )
        {
            string text = step.GetStepType() + ":" + step.GetFlags() + ":" + step.GetAudioFile() + ":" + step.GetText( Language.enUS ) + ":" + step.GetText( Language.deDE );
            if ( step.GetStepType() == ConversationStep.Type.Link )
            {
                text += "->" + step.GetLink().GetText( Language.enUS );
            }
            text += "(";
            foreach ( ConversationStep child in step.GetSteps() )
            {
                text += Describe( child );
            }
            return text + ")";
        }

        /// <summary>
        /// Save As through App and opening again keep every step type, a link, the flags, a
        /// voiceover and the text of two languages.
        /// </summary>
        [Fact]
        public void SaveAndReopenKeepEveryStep()
        {
            string path = Path.Combine( FormDriver.NewFolder(), "sample.cnv" );
            Conversation conversation = Sample();
            App.New( conversation );
            Assert.False( App.IsSaved() );
            Assert.True( App.SaveAs( path ) );
            Assert.True( App.IsSaved() );

            Assert.True( App.Open( path ) );
            Assert.Equal( path, App.GetPath() );
            Assert.NotSame( conversation, App.GetConversation() );
            Assert.Equal( Describe( conversation.GetRoot() ), Describe( App.GetConversation().GetRoot() ) );
        }

        /// <summary>
        /// A file that is not a conversation, or is missing, is refused and the open one stays; a
        /// file that can't be written is not saved.
        /// </summary>
        [Fact]
        public void NotAConversationIsRefused()
        {
            string folder = FormDriver.NewFolder();
            string good = Path.Combine( folder, "good.cnv" );
            App.New( Sample() );
            App.SaveAs( good );
            Assert.False( App.Open( FormDriver.Write( folder, "notes.cnv", new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 } ) ) );
            Assert.False( App.Open( Path.Combine( folder, "missing.cnv" ) ) );
            Assert.Equal( good, App.GetPath() );
            Assert.False( App.SaveAs( Path.Combine( folder, "no", "such", "folder.cnv" ) ) );
        }

        /// <summary>
        /// A file given at start is shown and listed in Open Recent, also after a restart; an entry
        /// that fails to open is dropped when the user says Yes, and stays dropped.
        /// </summary>
        [Fact]
        public void StartWithFileAndOpenRecent()
        {
            string folder = FormDriver.NewFolder();
            string path = Path.Combine( folder, "start.cnv" );
            App.New( Sample() );
            App.SaveAs( path );

            formMain form = FormDriver.Start( folder );
            form.Close();
            App.Open( path );
            form = FormDriver.Restart();
            TreeListView tree = FormDriver.Get<TreeListView>( form, "treeConversation" );
            Assert.Equal( App.GetConversation().GetSteps().Count, tree.Items.Count );
            Assert.Equal( "start.cnv | \"Greeting\" (enUS)", FormDriver.Get<ToolStripStatusLabel>( form, "labelStatus" ).Text );
            form.Close();

            form = FormDriver.Restart();
            ToolStripMenuItem recent = FormDriver.Get<ToolStripMenuItem>( form, "miFileOpenRecent" );
            Assert.Equal( path, recent.DropDownItems[0].Text );

            File.Delete( path );
            List<string> shown = new List<string>();
            FormDriver.Answer( "Yes", shown );
            recent.DropDownItems[0].PerformClick();
            Application.DoEvents();
            Assert.Equal( "Error", shown[0].Split( '\n' )[0] );
            Assert.Empty( recent.DropDownItems );
            form.Close();

            App.Close();
            form = FormDriver.Restart();
            Assert.Empty( FormDriver.Get<ToolStripMenuItem>( form, "miFileOpenRecent" ).DropDownItems );
            form.Close();
        }

        /// <summary>
        /// The form's file dialog starts on path, and button is pressed in it; answers is called
        /// just before.
        /// </summary>
        private static void Pick( formMain form, string fileDialog, string path, string button, System.Action answers )
        {
            FormDriver.Get<FileDialog>( form, fileDialog ).FileName = path;
            FormDriver.OnDialog( delegate ( Form dialog )
            {
                if ( answers != null )
                {
                    answers();
                }
                FormDriver.Find<Button>( dialog, button ).PerformClick();
            } );
        }

        /// <summary>
        /// Job 3: File &gt; Open refuses a file that is not a conversation with a message, then
        /// shows one that is.
        /// </summary>
        [Fact]
        public void OpenThroughTheFileDialog()
        {
            string folder = FormDriver.NewFolder();
            string good = Path.Combine( folder, "good.cnv" );
            App.New( Sample() );
            App.SaveAs( good );
            string bad = FormDriver.Write( folder, "notes.cnv", new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 } );

            formMain form = FormDriver.Start( folder );
            List<string> shown = new List<string>();
            Pick( form, "openDialog", bad, "Open", delegate { FormDriver.Answer( "OK", shown ); } );
            FormDriver.Click( form, "miFileOpen_Click" );
            Assert.Equal( "Unknown File Format", shown[0].Split( '\n' )[0] );
            Assert.False( App.IsOpen() );

            Pick( form, "openDialog", good, "Open", null );
            FormDriver.Click( form, "miFileOpen_Click" );
            Assert.Equal( good, App.GetPath() );
            Assert.Equal( App.GetConversation().GetSteps().Count, FormDriver.Get<TreeListView>( form, "treeConversation" ).Items.Count );
            Assert.Equal( good, FormDriver.Get<ToolStripMenuItem>( form, "miFileOpenRecent" ).DropDownItems[0].Text );
            form.Close();
        }

        /// <summary>
        /// Job 4: Save As from the file dialog writes the file and names it in the status line;
        /// after a change, Save writes it again.
        /// </summary>
        [Fact]
        public void SaveAndSaveAsThroughTheMenu()
        {
            string path = Path.Combine( FormDriver.NewFolder(), "saved.cnv" );
            formMain form = FormDriver.Start( FormDriver.NewFolder() );
            FormDriver.Click( form, "miFileNew_Click" );
            App.GetConversation().GetRoot().SetText( Language.enUS, "Title" );
            Pick( form, "saveDialog", path, "Save", null );
            FormDriver.Click( form, "miFileSaveAs_Click" );
            Assert.True( App.IsSaved() );
            Assert.Equal( "saved.cnv | \"Title\" (enUS)", FormDriver.Get<ToolStripStatusLabel>( form, "labelStatus" ).Text );

            FormDriver.Get<TreeListView>( form, "treeConversation" ).SelectedObject = App.GetConversation().GetRoot();
            FormDriver.Click( form, "miConversationAddSpeech_Click" );
            Assert.True( FormDriver.Get<ToolStripMenuItem>( form, "miFileSave" ).Enabled );
            FormDriver.Click( form, "miFileSave_Click" );
            Assert.True( App.IsSaved() );
            Assert.True( App.Open( path ) );
            Assert.Equal( 2, App.GetConversation().GetSteps().Count );
            form.Close();
        }

        /// <summary>
        /// Job 26: at first start the build directory comes from tools.ini's Login/builddir, and
        /// without it from the folder dialog, which may be cancelled.
        /// </summary>
        [Fact]
        public void BuildDirectoryAtFirstStart()
        {
            string tools = Path.Combine( Path.GetDirectoryName( FormDriver.SettingsPath( "configPath" ) ), "tools.ini" );
            string folder = FormDriver.NewFolder();
            FormDriver.Start( folder ).Close();
            File.Delete( FormDriver.SettingsPath( "configPath" ) );
            File.WriteAllText( tools, "[Login]\nbuilddir=" + folder + "\n" );
            formMain form = FormDriver.Restart();
            Assert.Equal( folder, FormDriver.Get<string>( form, "resourcePath" ) );
            form.Close();

            File.Delete( FormDriver.SettingsPath( "configPath" ) );
            File.Delete( tools );
            List<string> shown = new List<string>();
            FormDriver.Answer( "Cancel", shown );
            form = FormDriver.Restart();
            Assert.Equal( "Browse For Folder", shown[0].Split( '\n' )[0] );
            Assert.Equal( "", FormDriver.Get<string>( form, "resourcePath" ) );
            form.Close();
        }

        /// <summary>
        /// New, then Close or Exit with unsaved changes: Cancel keeps it open, No closes it unsaved,
        /// and Yes on Exit saves through Save As first.
        /// </summary>
        [Fact]
        public void CloseAndExitAskAboutUnsavedChanges()
        {
            formMain form = FormDriver.Start( FormDriver.NewFolder() );
            FormDriver.Click( form, "miFileNew_Click" );
            Assert.True( App.IsOpen() );
            Assert.Equal( "", App.GetConversation().GetTitle( Language.enUS ) );

            List<string> shown = new List<string>();
            FormDriver.Answer( "Cancel", shown );
            FormDriver.Click( form, "miFileClose_Click" );
            Assert.True( App.IsOpen() );
            FormDriver.Answer( "No", shown );
            FormDriver.Click( form, "miFileClose_Click" );
            Assert.False( App.IsOpen() );
            Assert.Equal( "Unsaved Changes", shown[1].Split( '\n' )[0] );
            Assert.Equal( "No Conversation", FormDriver.Get<ToolStripStatusLabel>( form, "labelStatus" ).Text );

            // Exit asks the same way; No closes the window, which writes the settings.
            FormDriver.Click( form, "miFileNew_Click" );
            File.Delete( FormDriver.SettingsPath( "configPath" ) );
            FormDriver.Answer( "Cancel", shown );
            FormDriver.Click( form, "miFileExit_Click" );
            Assert.True( form.Visible );
            FormDriver.Answer( "No", shown );
            FormDriver.Click( form, "miFileExit_Click" );
            Assert.Equal( "Confirm", shown[3].Split( '\n' )[0] );
            Assert.False( form.Visible );
            Assert.True( File.Exists( FormDriver.SettingsPath( "configPath" ) ) );

            // Yes on a conversation that was never saved goes through Save As before closing.
            App.Close();
            form = FormDriver.Restart();
            FormDriver.Click( form, "miFileNew_Click" );
            string saved = Path.Combine( FormDriver.NewFolder(), "exit.cnv" );
            FormDriver.OnDialog( delegate ( Form box )
            {
                Pick( form, "saveDialog", saved, "Save", null );
                FormDriver.Find<Button>( box, "Yes" ).PerformClick();
            } );
            FormDriver.Click( form, "miFileExit_Click" );
            Assert.True( File.Exists( saved ) );
            Assert.False( form.Visible );
        }

        /// <summary>
        /// Window size, column widths, the splitter (also with a conversation open), Show All
        /// Warnings and a colour picked in View &gt; Set Colors are written on close and read at the
        /// next start; Reset To Defaults puts the colour back.
        /// </summary>
        [Fact]
        public void SettingsComeBackAfterRestart()
        {
            string folder = FormDriver.NewFolder();
            formMain form = FormDriver.Start( folder );
            form.Width = 700;
            FormDriver.Get<OLVColumn>( form, "columnCondition" ).Width = 123;
            FormDriver.Get<ToolStripMenuItem>( form, "miViewShowAllWarnings" ).Checked = true;
            FormDriver.Get<SplitContainer>( form, "splitContainer1" ).SplitterDistance = 250;
            Color link = FormDriver.Get<ColorManager>( form, "colorManager" ).GetColor( ManagedColor.Link );
            FormDriver.OnDialog( delegate ( Form dialog )
            {
                // A click on a colour of the palette picks it.
                Control palette = null;
                foreach ( Control c in dialog.Controls )
                {
                    if ( c.GetType().Name == "BaseColorControl" )
                    {
                        palette = c.Controls[5];
                    }
                }
                palette.GetType().GetMethod( "OnClick", BindingFlags.NonPublic | BindingFlags.Instance ).Invoke( palette, new object[] { System.EventArgs.Empty } );
                FormDriver.Find<Button>( dialog, "OK" ).PerformClick();
            } );
            FormDriver.Click( form, "miViewSetColorLink_Click" );
            Color picked = FormDriver.Get<ColorManager>( form, "colorManager" ).GetColor( ManagedColor.Link );
            Assert.NotEqual( link.ToArgb(), picked.ToArgb() );
            form.Close();

            IniFile file = new IniFile( FormDriver.SettingsPath( "configPath" ) );
            Assert.Equal( folder, file.Read( "Paths", "Resources" ) );
            ColorManager colors = new ColorManager();
            colors.Read( file );
            Assert.Equal( picked.ToArgb(), colors.GetColor( ManagedColor.Link ).ToArgb() );

            App.New( Sample() );
            form = FormDriver.Restart();
            Assert.Equal( 250, FormDriver.Get<SplitContainer>( form, "splitContainer1" ).SplitterDistance );
            Assert.Equal( 700, form.Width );
            Assert.Equal( 123, FormDriver.Get<OLVColumn>( form, "columnCondition" ).Width );
            Assert.True( FormDriver.Get<ToolStripMenuItem>( form, "miViewShowAllWarnings" ).Checked );
            Assert.Equal( picked.ToArgb(), FormDriver.Get<ColorManager>( form, "colorManager" ).GetColor( ManagedColor.Link ).ToArgb() );
            FormDriver.Click( form, "miViewSetColorsReset_Click" );
            Assert.Equal( link.ToArgb(), FormDriver.Get<ColorManager>( form, "colorManager" ).GetColor( ManagedColor.Link ).ToArgb() );
            form.Close();
        }
    }
}

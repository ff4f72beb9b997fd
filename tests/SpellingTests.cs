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
    /// Spell checking of the step text box (job 22), through formMain's handlers.
    /// </summary>
    public class SpellingTests
    {
        /// <summary>
        /// A new main window showing conversation, with step selected in the tree.
        /// </summary>
        internal static formMain Show( Conversation conversation, ConversationStep step )
        {
            FormDriver.Start( FormDriver.NewFolder() ).Close();
            App.SetLanguage( Language.enUS );
            App.New( conversation );
            formMain form = FormDriver.Restart();
            FormDriver.Get<TreeListView>( form, "treeConversation" ).SelectedObject = step;
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// A main window showing a conversation whose one Speech, empty, is selected.
        /// </summary>
        private static formMain ShowSpeech()
        {
            Conversation conversation = new Conversation( Language.enUS, "Greeting" );
            return Show( conversation, conversation.AddStep( ConversationStep.CreateSpeech( Language.enUS, "" ) ) );
        }

        /// <summary>
        /// Marked is red and underlined; unmarked is neither.
        /// </summary>
        private static void AssertMarked( bool marked, RichTextBox box, string word )
        {
            box.Select( box.Text.IndexOf( word ), word.Length );
            Assert.Equal( marked, box.SelectionColor.ToArgb() == Color.Red.ToArgb() );
            Assert.Equal( marked, box.SelectionFont.Underline );
        }

        /// <summary>
        /// A right-click on word; gives the spelling menu's items, or null when the box gets no menu.
        /// </summary>
        private static ToolStripItemCollection RightClick( formMain form, string word )
        {
            RichTextBox box = FormDriver.Get<RichTextBox>( form, "boxText" );
            Point p = box.GetPositionFromCharIndex( box.Text.IndexOf( word ) + 1 );
            FormDriver.Call( form, "boxText_MouseDown", new MouseEventArgs( MouseButtons.Right, 1, p.X + 1, p.Y + 1, 0 ) );
            return box.ContextMenuStrip == null ? null : box.ContextMenuStrip.Items;
        }

        /// <summary>
        /// A misspelled word is marked; right-click offers suggestions, and clicking one replaces
        /// the word in the box and in the step (issue 6's mend), so it is saved.
        /// </summary>
        [Fact]
        public void MisspelledWordIsMarkedAndFixed()
        {
            formMain form = ShowSpeech();
            RichTextBox box = FormDriver.Type( form, "The qiuck fox" );
            AssertMarked( true, box, "qiuck" );
            AssertMarked( false, box, "fox" );
            Assert.Null( RightClick( form, "fox" ) );

            ToolStripItemCollection items = RightClick( form, "qiuck" );
            Assert.Same( FormDriver.Get<ContextMenuStrip>( form, "menuSpellcheck" ).Items, items );
            Assert.Equal( "quick", items[0].Text );
            items[0].PerformClick();
            Application.DoEvents();
            Assert.Equal( "The quick fox", box.Text );
            AssertMarked( false, box, "quick" );
            Assert.Equal( "The quick fox", App.GetConversation().GetRoot().GetSteps()[0].GetText( Language.enUS ) );
            form.Close();
        }

        /// <summary>
        /// Add To Dictionary unmarks the word; it is written to the dictionary file on close and
        /// known after a restart. Tools &gt; Custom Dictionary removes it and it is marked again.
        /// </summary>
        [Fact]
        public void CustomDictionaryKeepsAndRemovesWords()
        {
            formMain form = ShowSpeech();
            RichTextBox box = FormDriver.Type( form, "Hail Zorvath now" );
            AssertMarked( true, box, "Zorvath" );
            ToolStripItemCollection items = RightClick( form, "Zorvath" );
            Assert.Equal( "Add To Dictionary", items[items.Count - 1].Text );
            items[items.Count - 1].PerformClick();
            Application.DoEvents();
            AssertMarked( false, box, "Zorvath" );
            form.Close();
            Assert.Contains( "Zorvath", File.ReadAllLines( FormDriver.SettingsPath( "dictionaryPath" ) ) );

            form = FormDriver.Restart();
            FormDriver.Get<TreeListView>( form, "treeConversation" ).SelectedObject = App.GetConversation().GetRoot().GetSteps()[0];
            Application.DoEvents();
            box = FormDriver.Get<RichTextBox>( form, "boxText" );
            AssertMarked( false, box, "Zorvath" );
            Assert.Null( RightClick( form, "Zorvath" ) );

            FormDriver.OnDialog( delegate ( Form dialog )
            {
                CheckedListBox list = FormDriver.Find<CheckedListBox>( dialog );
                list.SetItemChecked( list.Items.IndexOf( "Zorvath" ), true );
                FormDriver.Find<Button>( dialog, "OK" ).PerformClick();
            } );
            FormDriver.Get<ToolStripMenuItem>( form, "miToolsDictionary" ).PerformClick();
            Application.DoEvents();
            AssertMarked( true, box, "Zorvath" );
            form.Close();
            Assert.DoesNotContain( "Zorvath", File.ReadAllLines( FormDriver.SettingsPath( "dictionaryPath" ) ) );
        }

        /// <summary>
        /// Options &gt; Check Spelling off takes the marks away, keeps the step's text (also after a
        /// key that typed nothing) and marks nothing new; text in another language is not checked.
        /// </summary>
        [Fact]
        public void NoMarksWhenOffOrInAnotherLanguage()
        {
            formMain form = ShowSpeech();
            RichTextBox box = FormDriver.Type( form, "A qiuck fox" );
            AssertMarked( true, box, "qiuck" );
            ToolStripMenuItem option = FormDriver.Get<ToolStripMenuItem>( form, "miOptionsCheckSpelling" );
            FormDriver.Call( form, "boxText_KeyDown", new KeyEventArgs( Keys.End ) );
            option.PerformClick();
            Application.DoEvents();
            Assert.False( option.Checked );
            AssertMarked( false, box, "qiuck" );
            Assert.Equal( "A qiuck fox", box.Text );
            Assert.Equal( "A qiuck fox", App.GetConversation().GetRoot().GetSteps()[0].GetText( Language.enUS ) );
            FormDriver.Type( form, "A qiuck brwn fox" );
            AssertMarked( false, box, "brwn" );
            option.PerformClick();
            Application.DoEvents();
            AssertMarked( true, box, "brwn" );

            App.GetConversation().GetRoot().GetSteps()[0].SetText( Language.deDE, "A qiuck Fuchs" );
            ToolStripComboBox language = FormDriver.Get<ToolStripComboBox>( form, "comboLanguage" );
            language.SelectedIndex = 1;
            Application.DoEvents();
            Assert.Equal( Language.deDE, App.GetLanguage() );
            Assert.Equal( "A qiuck Fuchs", box.Text );
            AssertMarked( false, box, "qiuck" );
            language.SelectedIndex = 0;
            form.Close();
        }
    }
}

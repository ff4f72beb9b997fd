using System.Collections.Generic;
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
    /// The language box and Tools > Localization Manager.
    /// </summary>
    public class LanguageTests
    {
        /// <summary>
        /// The box, the root's row and the status line.
        /// </summary>
        private static string Shown( formMain form )
        {
            TreeListView tree = FormDriver.Get<TreeListView>( form, "treeConversation" );
            return FormDriver.Get<RichTextBox>( form, "boxText" ).Text + " | " + ( (ConversationStep)tree.GetItem( 0 ).RowObject ).Text() +
                " | " + FormDriver.Get<ToolStripStatusLabel>( form, "labelStatus" ).Text;
        }

        /// <summary>
        /// Opens the Localization Manager, keeps the texts of its first row, sets the cell of
        /// language to text and closes it with button.
        /// </summary>
        private static List<string> Manage( formMain form, Language language, string text, string button )
        {
            List<string> cells = new List<string>();
            FormDriver.OnDialog( delegate ( Form dialog )
            {
                DataGridView grid = FormDriver.Find<DataGridView>( dialog );
                cells.Add( grid.Rows.Count.ToString() );
                for ( int i = 0; i < 3; ++i )
                {
                    cells.Add( (string)grid.Rows[0].Cells[i].Value );
                }
                grid.Rows[0].Cells[(int)language].Value = text;
                FormDriver.Find<Button>( dialog, button ).PerformClick();
            } );
            FormDriver.Click( form, "miToolLocalizationManager_Click" );
            return cells;
        }

        /// <summary>
        /// Job 21: a title typed in enUS and another in deDE each come back in the box, the row and
        /// the status line when their language is chosen again; the Localization Manager shows both
        /// and sets frFR with OK, Cancel changes nothing, a change of the shown text reaches the box
        /// and the status line, and Save As and reopening keep all three.
        /// </summary>
        [Fact]
        public void EachLanguageKeepsItsOwnText()
        {
            formMain form = FormDriver.Start( FormDriver.NewFolder() );
            ToolStripComboBox combo = FormDriver.Get<ToolStripComboBox>( form, "comboLanguage" );
            try
            {
                FormDriver.Click( form, "miFileNew_Click" );
                FormDriver.Get<TreeListView>( form, "treeConversation" ).SelectedObject = App.GetConversation().GetRoot();
                Application.DoEvents();
                FormDriver.Type( form, "Hello" );
                combo.SelectedIndex = 1;
                Assert.Equal( Language.deDE, App.GetLanguage() );
                Assert.Equal( " |  | [Unsaved] | \"\" (deDE)", Shown( form ) );
                FormDriver.Type( form, "Hallo" );
                combo.SelectedIndex = 0;
                Assert.Equal( "Hello | Hello | [Unsaved] | \"Hello\" (enUS)", Shown( form ) );
                combo.SelectedIndex = 1;
                Assert.Equal( "Hallo | Hallo | [Unsaved] | \"Hallo\" (deDE)", Shown( form ) );
                combo.SelectedIndex = 0;

                string path = Path.Combine( FormDriver.NewFolder(), "hello.cnv" );
                App.SaveAs( path );
                Assert.Equal( new string[] { "1", "Hello", "Hallo", "" }, Manage( form, Language.frFR, "Bonjour", "OK" ) );
                Assert.False( App.IsSaved() );
                App.SaveAs( path );
                Assert.Equal( new string[] { "1", "Hello", "Hallo", "Bonjour" }, Manage( form, Language.enUS, "Changed", "Cancel" ) );
                Assert.True( App.IsSaved() );
                Assert.Equal( "Hello", App.GetConversation().GetTitle( Language.enUS ) );
                Manage( form, Language.enUS, "Hi there", "OK" );
                Assert.Equal( "Hi there | Hi there | hello.cnv | \"Hi there\" (enUS)", Shown( form ) );
                App.SaveAs( path );

                Assert.True( App.Open( path ) );
                ConversationStep root = App.GetConversation().GetRoot();
                Assert.Equal( "Hi there Hallo Bonjour", root.GetText( Language.enUS ) + " " + root.GetText( Language.deDE ) + " " + root.GetText( Language.frFR ) );
            }
            finally
            {
                App.SetLanguage( Language.enUS );
                form.Close();
            }
        }
    }
}

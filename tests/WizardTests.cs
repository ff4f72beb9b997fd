using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using BrightIdeasSoftware;
using ConversationEditor;
using Xunit;

namespace Tests
{
    /// <summary>
    /// File > Conversation Wizard.
    /// </summary>
    public class WizardTests
    {
        /// <summary>
        /// Type, condition, action and text of a step, as the tree's columns show them.
        /// </summary>
        private static string Row( formMain form, object step )
        {
            return ( (ConversationStep)step ).GetStepType() + "|" +
                FormDriver.Get<OLVColumn>( form, "columnCondition" ).GetStringValue( step ) + "|" +
                FormDriver.Get<OLVColumn>( form, "columnAction" ).GetStringValue( step ) + "|" +
                ( (ConversationStep)step ).GetText( App.GetLanguage() );
        }

        /// <summary>
        /// The next message box or dialog has its title kept and is answered with that button
        /// (or its first one when it has none), after next arranges what follows.
        /// </summary>
        private static void Then( string button, List<string> shown, Action next )
        {
            FormDriver.OnDialog( delegate ( Form box )
            {
                shown.Add( box.Text );
                if ( next != null )
                {
                    next();
                }
                ( FormDriver.Find<Button>( box, button ) ?? FormDriver.Find<Button>( box ) ).PerformClick();
            } );
        }

        /// <summary>
        /// Job 20: over a conversation with an edit, closed without saving, the wizard lists both
        /// quests of the build directory with their task counts, OK waits for a quest, and OK
        /// opens the template for the three-task quest with nothing to undo, which Save As and
        /// reopening keep.
        /// </summary>
        [Fact]
        public void WizardMakesTemplateFromQuest()
        {
            string build = FormDriver.NewFolder();
            FormDriver.Write( build, "quests/three.qst", FormDriver.Quest( 3 ) );
            FormDriver.Write( build, "quests/one.qst", FormDriver.Quest( 1 ) );
            formMain form = FormDriver.Start( build );
            FormDriver.Click( form, "miFileNew_Click" );
            FormDriver.Get<TreeListView>( form, "treeConversation" ).SelectedObject = App.GetConversation().GetRoot();
            FormDriver.Click( form, "miConversationAddSpeech_Click" );
            List<string> seen = new List<string>();
            Action<Form> answer = delegate ( Form wizard )
            {
                ListView list = FormDriver.Find<ListView>( wizard );
                Button ok = FormDriver.Find<Button>( wizard, "OK" );
                foreach ( ListViewItem item in list.Items )
                {
                    seen.Add( item.SubItems[0].Text + " " + item.SubItems[1].Text );
                }
                FormDriver.Find<TextBox>( wizard ).Text = "Lost Ring";
                seen.Add( "OK " + ok.Enabled );
                list.Items[list.Items.Count - 1].Selected = true;
                Application.DoEvents();
                seen.Add( "OK " + ok.Enabled );
                ( ok.Enabled ? ok : FormDriver.Find<Button>( wizard, "Cancel" ) ).PerformClick();
            };
            List<string> shown = new List<string>();
            Then( "OK", shown, delegate { Then( "No", shown, delegate { FormDriver.OnDialog( answer ); } ); } );
            FormDriver.Click( form, "miFileQuestWizard_Click" );
            Assert.Equal( new string[] { "quests/one.qst 1", "quests/three.qst 3", "OK False", "OK True" }, seen );

            string[] template = new string[]
            {
                "Node|||Lost Ring",
                "Speech|||",
                "Accept||Give quest 'quests/three.qst'|",
                "Decline|||",
                "Speech|Quest 'quests/three.qst' at task '0'||",
                "End|||",
                "Speech|Quest 'quests/three.qst' at task '1'||",
                "End|||",
                "Speech|Quest 'quests/three.qst' at task '2'||",
                "End|||",
            };
            List<string> rows = new List<string>();
            foreach ( OLVListItem item in FormDriver.Get<TreeListView>( form, "treeConversation" ).Items )
            {
                rows.Add( Row( form, item.RowObject ) );
            }
            Assert.Equal( template, rows );
            Assert.False( App.IsSaved() );
            Assert.False( FormDriver.Get<ToolStripItem>( form, "miEditUndo" ).Enabled );

            string path = Path.Combine( build, "ring.cnv" );
            Assert.True( App.SaveAs( path ) );
            Assert.True( App.Open( path ) );
            rows.Clear();
            foreach ( ConversationStep step in App.GetConversation().GetSteps() )
            {
                rows.Add( Row( form, step ) );
            }
            Assert.Equal( template, rows );
            form.Close();
        }

        /// <summary>
        /// With an unsaved conversation open, OK to closing it and No to saving, then Cancel in the
        /// wizard, leaves nothing open.
        /// </summary>
        [Fact]
        public void CancelLeavesNothingOpen()
        {
            formMain form = FormDriver.Start( FormDriver.NewFolder() );
            FormDriver.Click( form, "miFileNew_Click" );
            List<string> shown = new List<string>();
            Then( "OK", shown, delegate { Then( "No", shown, delegate { Then( "Cancel", shown, null ); } ); } );
            FormDriver.Click( form, "miFileQuestWizard_Click" );
            Assert.Equal( new string[] { "Conversation Wizard", "Unsaved Changes", "Conversation Wizard" }, shown );
            Assert.False( App.IsOpen() );
            Assert.Empty( FormDriver.Get<TreeListView>( form, "treeConversation" ).Items );
            Assert.Equal( "No Conversation", FormDriver.Get<ToolStripStatusLabel>( form, "labelStatus" ).Text );
            form.Close();
        }
    }
}

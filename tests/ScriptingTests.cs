using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Common;
using ConversationEditor;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Conditions, actions, voiceover and the quest list, through the main window's cells, menus
    /// and dialogs.
    /// </summary>
    public class ScriptingTests
    {
        /// <summary>
        /// An exception thrown while a dialog was answered; kept for Check, since one thrown into
        /// the message loop would hang the run.
        /// </summary>
        private static Exception failure;

        private static string[] offered;

        /// <summary>
        /// A build directory with two Lua functions, two quests (3 and 5 tasks) and a .wav file,
        /// and a main window over it with a new conversation: root - Speech - Accept.
        /// </summary>
        private static formMain Open()
        {
            string dir = FormDriver.NewFolder();
            FormDriver.Write( dir, "scripts/main.lua", Encoding.ASCII.GetBytes( "function OnGreeting()\nend\nfunction OnFarewell()\nend\n" ) );
            FormDriver.Write( dir, "quests/q001.qst", FormDriver.Quest( 3 ) );
            FormDriver.Write( dir, "quests/side/q002.qst", FormDriver.Quest( 5 ) );
            FormDriver.Write( dir, "sounds/hello.wav", new byte[] { 0 } );
            formMain form = FormDriver.Start( dir );
            TreeListView tree = FormDriver.Get<TreeListView>( form, "treeConversation" );
            FormDriver.Click( form, "miFileNew_Click" );
            tree.SelectedObject = App.GetConversation().GetRoot();
            FormDriver.Click( form, "miConversationAddSpeech_Click" );
            tree.SelectedObject = Speech();
            FormDriver.Click( form, "miConversationAddAccept_Click" );
            return form;
        }

        private static ConversationStep Speech()
        {
            return App.GetConversation().GetRoot().GetSteps()[0];
        }

        private static void Check()
        {
            Exception e = failure;
            failure = null;
            if ( e != null )
            {
                throw new InvalidOperationException( "A dialog failed", e );
            }
        }

        /// <summary>
        /// The next dialog is handed to act, then closed with the button of that text, or
        /// cancelled when that does not close it.
        /// </summary>
        private static void OnDialog( string button, Action<Form> act )
        {
            FormDriver.OnDialog( delegate ( Form f )
            {
                try
                {
                    act( f );
                }
                catch ( Exception e )
                {
                    failure = e;
                }
                Button b = FormDriver.Find<Button>( f, button );
                if ( b != null )
                {
                    b.PerformClick();
                }
                if ( f.DialogResult == DialogResult.None )
                {
                    f.DialogResult = DialogResult.Cancel;
                }
            } );
        }

        private static TreeNode Node( TreeView tree, string path )
        {
            TreeNodeCollection nodes = tree.Nodes;
            TreeNode node = null;
            foreach ( string part in path.Split( '/' ) )
            {
                node = nodes[part];
                nodes = node.Nodes;
            }
            return node;
        }

        internal static string[] Items( ComboBox combo )
        {
            string[] items = new string[combo.Items.Count];
            combo.Items.CopyTo( items, 0 );
            return items;
        }

        /// <summary>
        /// Answers a Lua script editor with name; the functions it offers are kept in offered.
        /// </summary>
        private static Action<Form> Function( string name )
        {
            return delegate ( Form f )
            {
                ComboBox combo = FormDriver.Find<ComboBox>( f );
                offered = Items( combo );
                combo.Text = name;
            };
        }

        /// <summary>
        /// Answers a quest task editor: the quest is picked with its "..." button in the resource
        /// picker, then the task is set.
        /// </summary>
        private static Action<Form> Quest( string quest, int task )
        {
            return delegate ( Form f )
            {
                OnDialog( "OK", delegate ( Form picker )
                {
                    TreeView tree = FormDriver.Find<TreeView>( picker );
                    tree.SelectedNode = Node( tree, quest );
                } );
                FormDriver.Find<Button>( f, "..." ).PerformClick();
                FormDriver.Find<NumericUpDown>( f ).Value = task;
            };
        }

        /// <summary>
        /// Opens the inline editor of the step's cell as the tree does, on a click in the cell
        /// (handler null) or from the context menu handler, picks entry pick of its combo and
        /// closes its list, which ends the edit; dialog answers the editor that opens then. Gives
        /// the combo's entries.
        /// </summary>
        private static string[] Edit( formMain form, ConversationStep step, int column, string handler, int pick, Action<Form> dialog )
        {
            TreeListView tree = FormDriver.Get<TreeListView>( form, "treeConversation" );
            tree.SelectedObject = step;
            if ( handler == null )
            {
                tree.EditSubItem( tree.GetItem( tree.SelectedIndex ), column );
            }
            else
            {
                FormDriver.Call( form, handler, EventArgs.Empty );
            }
            ComboBox combo = FormDriver.Find<ComboBox>( tree );
            string[] entries = Items( combo );
            combo.SelectedIndex = pick;
            if ( dialog != null )
            {
                OnDialog( "OK", dialog );
            }
            combo.DroppedDown = false;
            Application.DoEvents();
            Check();
            return entries;
        }

        private static string Cell( formMain form, ConversationStep step, string column )
        {
            return FormDriver.Get<OLVColumn>( form, column ).GetStringValue( step );
        }

        /// <summary>
        /// The tooltip of the step's cell, as "title: text".
        /// </summary>
        private static string Tip( formMain form, ConversationStep step, string column )
        {
            object[] args = new object[] { step, FormDriver.Get<OLVColumn>( form, column ) };
            ToolTipShowingEventArgs e = (ToolTipShowingEventArgs)Activator.CreateInstance( typeof( ToolTipShowingEventArgs ), BindingFlags.NonPublic | BindingFlags.Instance, null, args, null );
            FormDriver.Call( form, "treeQuest_CellToolTipShowing", e );
            return e.Title + ": " + e.Text;
        }

        /// <summary>
        /// Job 15: conditions added by clicking their cell (the Lua script editor offers the
        /// scripts' functions, the quest editor picks a .qst), shown in the column and tooltip;
        /// AND/OR; edit and remove one of several from the menu; remove one of one, its undo, clear.
        /// </summary>
        [Fact]
        public void ConditionsAreEditedInTheirCell()
        {
            formMain form = Open();
            ConversationStep step = Speech().GetSteps()[0];
            Assert.Equal( new[] { "(none)", "LuaScript", "QuestTask" }, Edit( form, step, 1, null, 1, Function( "OnGreeting" ) ) );
            Assert.Equal( new[] { "OnFarewell", "OnGreeting" }, offered );
            Edit( form, step, 1, null, 2, Quest( "quests/q001.qst", 2 ) );
            Assert.Equal( "Lua script 'OnGreeting' AND Quest 'quests/q001.qst' at task '2'", Cell( form, step, "columnCondition" ) );
            Assert.Equal( "Conditions: Lua script 'OnGreeting'\nAND Quest 'quests/q001.qst' at task '2'", Tip( form, step, "columnCondition" ) );
            App.SaveAs( Path.Combine( FormDriver.NewFolder(), "or.cnv" ) );
            FormDriver.Click( form, "cmiConditionSetOperatorOr_Click" );
            Assert.False( App.IsSaved() );
            Assert.Equal( "Lua script 'OnGreeting' OR Quest 'quests/q001.qst' at task '2'", Cell( form, step, "columnCondition" ) );
            FormDriver.Click( form, "cmiConditionSetOperatorAnd_Click" );

            string[] entries = Edit( form, step, 1, "cmiConditionEdit_Click", 0, Function( "OnFarewell" ) );
            Assert.Equal( "Quest 'quests/q001.qst' at task '2'", entries[1] );
            Assert.Equal( "Lua script 'OnFarewell' AND Quest 'quests/q001.qst' at task '2'", Cell( form, step, "columnCondition" ) );
            Edit( form, step, 1, "cmiConditionRemove_Click", 0, null );
            Assert.Equal( "Quest 'quests/q001.qst' at task '2'", Cell( form, step, "columnCondition" ) );
            FormDriver.Click( form, "cmiConditionRemove_Click" );
            Assert.Equal( "", Cell( form, step, "columnCondition" ) );
            FormDriver.Click( form, "miEditUndo_Click" );
            Assert.Equal( "Quest 'quests/q001.qst' at task '2'", Cell( form, step, "columnCondition" ) );
            FormDriver.Click( form, "cmiConditionClear_Click" );
            Assert.True( step.GetConditions().IsEmpty() );
            Assert.False( App.IsSaved() );
            form.Close();
        }

        /// <summary>
        /// Job 16, and the rule that an Accept without an action is flagged until it has one:
        /// actions added in their cell, column and tooltip; clear and its undo; remove one of
        /// several; edit and remove one of one from the menu.
        /// </summary>
        [Fact]
        public void ActionsAreEditedInTheirCell()
        {
            formMain form = Open();
            ConversationStep step = Speech().GetSteps()[0];
            Assert.Equal( "Warnings (1): Accept without Action", Tip( form, step, "columnText" ) );
            Edit( form, step, 2, null, 2, Quest( "quests/side/q002.qst", 0 ) );
            Assert.Equal( ": ", Tip( form, step, "columnText" ) );
            Edit( form, step, 2, null, 1, Function( "OnGreeting" ) );
            Assert.Equal( "Give quest 'quests/side/q002.qst', Run Lua script 'OnGreeting'", Cell( form, step, "columnAction" ) );
            Assert.Equal( "Actions: Give quest 'quests/side/q002.qst'\nRun Lua script 'OnGreeting'", Tip( form, step, "columnAction" ) );

            FormDriver.Click( form, "cmiActionClear_Click" );
            Assert.Equal( "Warnings (1): Accept without Action", Tip( form, step, "columnText" ) );
            FormDriver.Click( form, "miEditUndo_Click" );
            Assert.Equal( 2, step.GetActions().GetCount() );
            Edit( form, step, 2, "cmiActionRemove_Click", 0, null );
            Assert.Equal( "Run Lua script 'OnGreeting'", Cell( form, step, "columnAction" ) );
            OnDialog( "OK", Function( "OnFarewell" ) );
            FormDriver.Click( form, "cmiActionEdit_Click" );
            Check();
            Assert.Equal( "Run Lua script 'OnFarewell'", Cell( form, step, "columnAction" ) );
            FormDriver.Click( form, "cmiActionRemove_Click" );
            Assert.Equal( "", Cell( form, step, "columnAction" ) );
            form.Close();
        }

        /// <summary>
        /// Job 18: the picker lists only .wav files; OK sets the picked one, the next Set starts on
        /// it and Cancel keeps it; Clear empties it. With nothing selected both are off.
        /// </summary>
        [Fact]
        public void VoiceoverIsSetAndCleared()
        {
            formMain form = Open();
            FormDriver.Get<TreeListView>( form, "treeConversation" ).SelectedObject = Speech();
            int folders = 0;
            OnDialog( "OK", delegate ( Form f )
            {
                TreeView tree = FormDriver.Find<TreeView>( f );
                folders = tree.Nodes.Count;
                tree.SelectedNode = Node( tree, "sounds/hello.wav" );
            } );
            FormDriver.Click( form, "cmiStepSetVoiceover_Click" );
            Check();
            Assert.Equal( 1, folders );
            Assert.Equal( "sounds/hello.wav", Speech().GetAudioFile() );

            string selected = null;
            OnDialog( "Cancel", delegate ( Form f )
            {
                selected = FormDriver.Find<TreeView>( f ).SelectedNode.FullPath;
            } );
            FormDriver.Click( form, "cmiStepSetVoiceover_Click" );
            Check();
            Assert.Equal( "sounds/hello.wav", selected );
            Assert.Equal( "sounds/hello.wav", Speech().GetAudioFile() );
            FormDriver.Click( form, "cmiStepClearVoiceover_Click" );
            Assert.Equal( "", Speech().GetAudioFile() );
            FormDriver.Get<TreeListView>( form, "treeConversation" ).SelectedObject = null;
            Application.DoEvents();
            foreach ( string item in new string[] { "miConversationSetVoiceover", "cmiStepSetVoiceover", "cmiStepClearVoiceover" } )
            {
                Assert.False( FormDriver.Get<ToolStripItem>( form, item ).Enabled, item );
            }
            form.Close();
        }

        /// <summary>
        /// Job 25: View Quest List shows the .qst files, folders open, and a selected quest's
        /// number of tasks; it has only a Close button.
        /// </summary>
        [Fact]
        public void QuestListShowsTaskCounts()
        {
            formMain form = Open();
            List<string> shown = new List<string>();
            OnDialog( "Close", delegate ( Form f )
            {
                TreeView tree = FormDriver.Find<TreeView>( f );
                shown.Add( f.Text + " " + tree.Nodes.Count + " " + Node( tree, "quests/side" ).IsExpanded + " " + FormDriver.Find<Button>( f, "OK" ).Visible );
                tree.SelectedNode = Node( tree, "quests/q001.qst" );
                shown.Add( FormDriver.Find<Label>( f ).Text );
                tree.SelectedNode = Node( tree, "quests/side/q002.qst" );
                shown.Add( FormDriver.Find<Label>( f ).Text );
            } );
            FormDriver.Click( form, "miToolsViewQuests_Click" );
            Check();
            Assert.Equal( new[] { "Quests... 1 True False", "Tasks: 3", "Tasks: 5" }, shown );
            form.Close();
        }

        /// <summary>
        /// Conditions of both types with the OR operator, and actions of both types, made in their
        /// cells, survive Save As and Open.
        /// </summary>
        [Fact]
        public void ConditionsAndActionsSurviveSaveAndOpen()
        {
            formMain form = Open();
            Edit( form, Speech(), 1, null, 1, Function( "OnGreeting" ) );
            Edit( form, Speech(), 1, null, 2, Quest( "quests/q001.qst", 2 ) );
            FormDriver.Click( form, "cmiConditionSetOperatorOr_Click" );
            Edit( form, Speech(), 2, null, 2, Quest( "quests/side/q002.qst", 4 ) );
            Edit( form, Speech(), 2, null, 1, Function( "OnFarewell" ) );
            form.Close();

            string path = Path.Combine( FormDriver.NewFolder(), "quests.cnv" );
            Assert.True( App.SaveAs( path ) );
            Assert.True( App.Open( path ) );
            Assert.Equal( ScriptableConditionOperator.Or, Speech().GetConditions().GetOperator() );
            Assert.Equal( "Lua script 'OnGreeting' OR Quest 'quests/q001.qst' at task '2'", Speech().Condition( Language.enUS, "", "" ) );
            Assert.Equal( "Set quest 'quests/side/q002.qst' to task '4', Run Lua script 'OnFarewell'", Speech().Action( Language.enUS, "", "" ) );
        }
    }
}

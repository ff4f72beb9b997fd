using System;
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
    /// The tree editing jobs: adding steps, the text box, delete, change type, move and drag,
    /// flags, undo and redo, and warnings, each through formMain's own handlers.
    /// </summary>
    public class TreeTests
    {
        private static readonly string[] AddTypes = { "Speech", "Random", "Continue", "Accept", "Decline", "EndConversation", "Generic" };

        /// <summary>
        /// Shows the main window with a new conversation (File > New): only a root, selected.
        /// </summary>
        private static formMain New()
        {
            formMain form = FormDriver.Start( FormDriver.NewFolder() );
            FormDriver.Click( form, "miFileNew_Click" );
            Select( form, App.GetConversation().GetRoot() );
            return form;
        }

        /// <summary>
        /// Shows the main window with this conversation opened from a file, as a start with the
        /// file does:
        /// Greeting - A (Speech) - a1 (Continue) - A2 (Speech) - end (End); A - yes (Accept);
        /// Greeting - B (Speech) - a Link to a1.
        /// </summary>
        private static formMain Open()
        {
            Conversation conversation = new Conversation( Language.enUS, "Greeting" );
            ConversationStep a = conversation.AddStep( ConversationStep.CreateSpeech( Language.enUS, "A" ) );
            ConversationStep a1 = a.AddStep( ConversationStep.CreateContinue( Language.enUS, "a1" ) );
            a1.AddStep( ConversationStep.CreateSpeech( Language.enUS, "A2" ) ).AddStep( ConversationStep.CreateEnd( Language.enUS, "end" ) );
            a.AddStep( ConversationStep.CreateAccept( Language.enUS, "yes" ) );
            conversation.AddStep( ConversationStep.CreateSpeech( Language.enUS, "B" ) ).AddStep( ConversationStep.CreateLink( a1 ) );

            string folder = FormDriver.NewFolder();
            string path = Path.Combine( folder, "tree.cnv" );
            App.New( conversation );
            Assert.True( App.SaveAs( path ) );
            FormDriver.Start( folder ).Close();
            Assert.True( App.Open( path ) );
            return FormDriver.Restart();
        }

        /// <summary>
        /// The step of the open conversation whose English text is text.
        /// </summary>
        private static ConversationStep Step( string text )
        {
            foreach ( ConversationStep step in App.GetConversation().GetSteps() )
            {
                if ( step.GetText( Language.enUS ) == text )
                {
                    return step;
                }
            }
            throw new ArgumentException( text );
        }

        /// <summary>
        /// Each step (the root when step is null) as its row text (Text() without the quotes of
        /// Speech), children in brackets.
        /// </summary>
        private static string Shape( ConversationStep step = null )
        {
            step = step ?? App.GetConversation().GetRoot();
            string text = step.Text().Replace( "\"", "" ).Trim();
            for ( int i = 0; i < step.GetNumSteps(); i++ )
            {
                text += ( i == 0 ? "[" : ", " ) + Shape( step.GetSteps()[i] );
            }
            return step.GetNumSteps() > 0 ? text + "]" : text;
        }

        private static TreeListView Tree( formMain form )
        {
            return FormDriver.Get<TreeListView>( form, "treeConversation" );
        }

        /// <summary>
        /// Selects the step's row as a click does.
        /// </summary>
        private static void Select( formMain form, ConversationStep step )
        {
            Tree( form ).SelectedObject = step;
            Application.DoEvents();
            Assert.Same( step, Tree( form ).SelectedObject );
        }

        /// <summary>
        /// Every step of the conversation has a row, in tree order.
        /// </summary>
        private static void AssertRowsShowAll( formMain form )
        {
            List<ConversationStep> steps = App.GetConversation().GetSteps();
            Assert.Equal( steps.Count, Tree( form ).Items.Count );
            for ( int i = 0; i < steps.Count; i++ )
            {
                Assert.Same( steps[i], Tree( form ).GetItem( i ).RowObject );
            }
        }

        private static bool On( formMain form, string item )
        {
            return FormDriver.Get<ToolStripItem>( form, item ).Enabled;
        }

        /// <summary>
        /// The step types the Add items offer for the selection; the Conversation menu, the
        /// toolbar and the step context menu must agree.
        /// </summary>
        private static string Offered( formMain form )
        {
            string offered = "";
            foreach ( string type in AddTypes )
            {
                bool menu = On( form, "miConversationAdd" + type );
                Assert.True( menu == On( form, "tbAdd" + type ) && menu == On( form, "cmiStepAdd" + type ), type );
                offered += menu ? type + " " : "";
            }
            return offered.Trim();
        }

        /// <summary>
        /// Event arguments as the tree makes them (their constructors are internal).
        /// </summary>
        private static T Args<T>( params object[] values )
        {
            return (T)Activator.CreateInstance( typeof( T ), BindingFlags.NonPublic | BindingFlags.Instance, null, values, null );
        }

        /// <summary>
        /// Drags source over target: asks ModelCanDrop, and drops when it allows a move.
        /// </summary>
        private static DragDropEffects Drag( formMain form, ConversationStep source, ConversationStep target )
        {
            ModelDropEventArgs e = Args<ModelDropEventArgs>( source, target );
            FormDriver.Call( form, "treeConversation_ModelCanDrop", e );
            if ( e.Effect != DragDropEffects.None )
            {
                FormDriver.Call( form, "treeConversation_ModelDropped", e );
            }
            return e.Effect;
        }

        /// <summary>
        /// Job 7: each type is added by its handler (shared by menu, toolbar and context menu)
        /// under the steps the rules allow, the items are disabled elsewhere, and a double-click
        /// adds Speech under Node and Continue, Continue under Speech, and nothing elsewhere.
        /// </summary>
        [Fact]
        public void AddEachTypeWhereTheRulesAllow()
        {
            formMain form = New();
            ConversationStep root = App.GetConversation().GetRoot();
            Assert.Equal( "Speech Random Generic", Offered( form ) );
            FormDriver.Click( form, "miConversationAddAccept_Click" );
            FormDriver.Click( form, "miConversationAddSpeech_Click" );
            FormDriver.Click( form, "miConversationAddRandom_Click" );
            ConversationStep speech = root.GetSteps()[0];

            Select( form, speech );
            Assert.Equal( "Continue Accept Decline EndConversation Generic", Offered( form ) );
            FormDriver.Click( form, "miConversationAddSpeech_Click" );
            foreach ( string type in new string[] { "Continue", "Accept", "Decline", "EndConversation", "Generic" } )
            {
                FormDriver.Click( form, "miConversationAdd" + type + "_Click" );
            }
            Select( form, speech.GetSteps()[4] );
            Assert.Equal( "Continue Accept Decline EndConversation Generic", Offered( form ) );
            Select( form, speech.GetSteps()[1] );
            Assert.Equal( "Generic", Offered( form ) );
            FormDriver.Click( form, "treeConversation_DoubleClick" );

            Select( form, speech.GetSteps()[0] );
            Assert.Equal( "Speech Random Generic", Offered( form ) );
            FormDriver.Click( form, "treeConversation_DoubleClick" );
            Select( form, speech.GetSteps()[0].GetSteps()[0] );
            FormDriver.Click( form, "treeConversation_DoubleClick" );
            Select( form, root );
            FormDriver.Click( form, "treeConversation_DoubleClick" );
            Assert.Equal( "[[{CONTINUE}[[{CONTINUE}]], {ACCEPT}, {DECLINE}, {END CONVERSATION}, {CONDITION/ACTION}], {RANDOM}, ]", Shape() );
            AssertRowsShowAll( form );

            // A Random holds speech and replies but not another Random.
            Select( form, root.GetSteps()[1] );
            Assert.Equal( "Speech Continue Accept Decline EndConversation Generic", Offered( form ) );
            Select( form, null );
            Assert.Equal( "", Offered( form ) );
            form.Close();
        }

        /// <summary>
        /// Job 8: typing in the box writes the current language's text of the selected step and
        /// its row, which draws a closing mark that nothing opened, and going back to the tree
        /// works with an empty clipboard; braces are refused;
        /// text set by selecting is not written back; Generic steps have no text.
        /// </summary>
        [Fact]
        public void EditTextInTheBox()
        {
            formMain form = New();
            ConversationStep root = App.GetConversation().GetRoot();
            RichTextBox box = FormDriver.Get<RichTextBox>( form, "boxText" );
            FormDriver.Click( form, "miConversationAddSpeech_Click" );
            FormDriver.Click( form, "miConversationAddGeneric_Click" );
            FormDriver.Type( form, "Greeting" );
            Assert.Equal( "[Unsaved] | \"Greeting\" (enUS)", FormDriver.Get<ToolStripStatusLabel>( form, "labelStatus" ).Text );

            ConversationStep speech = root.GetSteps()[0];
            Select( form, speech );
            Assert.True( box.Enabled );
            Assert.Equal( "", box.Text );
            Clipboard.Clear();
            box.Focus();
            FormDriver.Type( form, "Hello > there" );
            Tree( form ).Refresh();
            Tree( form ).Focus();
            Assert.Equal( "Greeting[Hello > there, {CONDITION/ACTION}]", Shape() );
            Assert.Equal( "", speech.GetText( Language.deDE ) );

            foreach ( char c in "{}a" )
            {
                KeyPressEventArgs e = new KeyPressEventArgs( c );
                FormDriver.Call( form, "boxText_KeyPress", e );
                Assert.Equal( c != 'a', e.Handled );
            }

            Select( form, root );
            Assert.Equal( "Greeting", box.Text );
            Select( form, speech );
            Assert.Equal( "Hello > there", box.Text );
            Assert.Equal( "Greeting", root.GetText( Language.enUS ) );
            Select( form, root.GetSteps()[1] );
            Assert.False( box.Enabled );
            Assert.Equal( "", box.Text );
            form.Close();
        }

        /// <summary>
        /// Jobs 8 and 13: the box's own undo goes back no further than the text the step had when
        /// it was selected, and its redo is offered while the tree has nothing to redo.
        /// </summary>
        [Fact]
        public void BoxUndoStopsAtTheSelectedText()
        {
            formMain form = New();
            FormDriver.Click( form, "miConversationAddSpeech_Click" );
            FormDriver.Click( form, "miConversationAddSpeech_Click" );
            ConversationStep first = App.GetConversation().GetRoot().GetSteps()[0];
            RichTextBox box = FormDriver.Get<RichTextBox>( form, "boxText" );
            Action<string> typeAtEnd = delegate ( string text )
            {
                FormDriver.Call( form, "boxText_KeyDown", new KeyEventArgs( Keys.A ) );
                box.SelectionStart = box.Text.Length;
                box.SelectedText = text;
                Application.DoEvents();
            };
            box.Focus();
            Select( form, first );
            typeAtEnd( "two" );
            Select( form, App.GetConversation().GetRoot().GetSteps()[1] );
            Select( form, first );
            typeAtEnd( " more" );
            FormDriver.Click( form, "miEditUndo_Click" );
            Assert.Equal( "two", first.GetText( Language.enUS ) );
            Assert.True( On( form, "miEditRedo" ) );
            FormDriver.Click( form, "miEditRedo_Click" );
            Assert.Equal( "two more", first.GetText( Language.enUS ) );
            form.Close();
        }

        /// <summary>
        /// Job 9: a step nothing links to goes at once; one that a Link points at, or into one of
        /// its substeps, asks first: Cancel keeps everything and leaves the undo and redo lists as
        /// they were, OK removes the step and the link.
        /// The root is never deleted.
        /// </summary>
        [Fact]
        public void DeleteAsksAboutLinks()
        {
            formMain form = Open();
            Tree( form ).Focus();
            Select( form, App.GetConversation().GetRoot() );
            FormDriver.Click( form, "miConversationDeleteSelected_Click" );
            Select( form, Step( "end" ) );
            FormDriver.Click( form, "miConversationDeleteSelected_Click" );
            Assert.Null( Tree( form ).SelectedObject );
            Assert.False( On( form, "miConversationDeleteSelected" ) );
            string kept = "Greeting[A[{CONTINUE} a1[A2], {ACCEPT} yes], B[{LINK 'a1'}]]";
            Assert.Equal( kept, Shape() );

            List<string> shown = new List<string>();
            Select( form, Step( "B" ) );
            FormDriver.Click( form, "miStepMoveUp_Click" );
            FormDriver.Click( form, "miEditUndo_Click" );
            Select( form, Step( "a1" ) );
            FormDriver.Answer( "Cancel", shown );
            FormDriver.Click( form, "miConversationDeleteSelected_Click" );
            Assert.Equal( "Confirm Delete", shown[0].Split( '\n' )[0] );
            Assert.Equal( kept, Shape() );
            Assert.True( On( form, "miEditRedo" ) );
            FormDriver.Click( form, "miEditRedo_Click" );
            Assert.Equal( "Greeting[B[{LINK 'a1'}], A[{CONTINUE} a1[A2], {ACCEPT} yes]]", Shape() );
            FormDriver.Click( form, "miEditUndo_Click" );
            FormDriver.Click( form, "miEditUndo_Click" );
            Assert.Equal( "Greeting[A[{CONTINUE} a1[A2[{END CONVERSATION} end]], {ACCEPT} yes], B[{LINK 'a1'}]]", Shape() );

            Select( form, Step( "A" ) );
            FormDriver.Answer( "OK", shown );
            FormDriver.Click( form, "miConversationDeleteSelected_Click" );
            Assert.Equal( 2, shown.Count );
            Assert.Equal( "Greeting[B]", Shape() );
            AssertRowsShowAll( form );
            form.Close();
        }

        /// <summary>
        /// Job 10: only replies change type; Accept, Decline and End ask first when the step has
        /// children (No keeps it, Yes drops them); a childless step changes without asking.
        /// </summary>
        [Fact]
        public void ChangeReplyType()
        {
            formMain form = Open();
            Select( form, Step( "A" ) );
            Assert.False( On( form, "miConversationChangeType" ) || On( form, "cmiStepChangeType" ) );

            ConversationStep reply = Step( "a1" );
            Select( form, reply );
            Assert.True( On( form, "miConversationChangeType" ) && On( form, "cmiStepChangeType" ) );
            List<string> shown = new List<string>();
            FormDriver.Answer( "No", shown );
            FormDriver.Click( form, "miConversationChangeTypeAccept_Click" );
            Assert.Equal( "Confirm", shown[0].Split( '\n' )[0] );
            Assert.Equal( ConversationStep.Type.Continue, reply.GetStepType() );
            Assert.True( FormDriver.Get<ToolStripMenuItem>( form, "miConversationChangeTypeContinue" ).Checked );

            FormDriver.Answer( "Yes", shown );
            FormDriver.Click( form, "miConversationChangeTypeDecline_Click" );
            Assert.Equal( "Greeting[A[{DECLINE} a1, {ACCEPT} yes], B[{LINK 'a1'}]]", Shape() );
            Assert.True( FormDriver.Get<ToolStripMenuItem>( form, "cmiStepChangeTypeDecline" ).Checked );
            FormDriver.Click( form, "miConversationChangeTypeEndConversation_Click" );
            FormDriver.Click( form, "miConversationChangeTypeAccept_Click" );
            FormDriver.Click( form, "miConversationChangeTypeContinue_Click" );
            Assert.Equal( 2, shown.Count );
            Assert.Equal( "Greeting[A[{CONTINUE} a1, {ACCEPT} yes], B[{LINK 'a1'}]]", Shape() );
            form.Close();
        }

        /// <summary>
        /// Job 11: Move Up and Down within the parent, offered only where the step can go; a drag
        /// is allowed and dropped as a child where the target may hold the step, else as a sibling
        /// before it, and never into the step's own branch or beside the root.
        /// </summary>
        [Fact]
        public void MoveAndDrag()
        {
            formMain form = Open();
            Select( form, Step( "B" ) );
            Assert.True( On( form, "miConversationMoveUp" ) && On( form, "tbMoveUp" ) && On( form, "cmiStepMoveUp" ) );
            Assert.False( On( form, "miConversationMoveDown" ) || On( form, "tbMoveDown" ) || On( form, "cmiStepMoveDown" ) );
            FormDriver.Click( form, "miStepMoveUp_Click" );
            Assert.Equal( "Greeting[B[{LINK 'a1'}], A[{CONTINUE} a1[A2[{END CONVERSATION} end]], {ACCEPT} yes]]", Shape() );
            AssertRowsShowAll( form );
            Assert.False( On( form, "miConversationMoveUp" ) );
            Assert.True( On( form, "miConversationMoveDown" ) );
            FormDriver.Click( form, "miStepMoveDown_Click" );

            Assert.Equal( DragDropEffects.None, Drag( form, Step( "A" ), Step( "A2" ) ) );
            Assert.Equal( DragDropEffects.None, Drag( form, Step( "yes" ), App.GetConversation().GetRoot() ) );
            Assert.Equal( DragDropEffects.None, Drag( form, Step( "B" ), Step( "B" ) ) );
            Assert.Equal( DragDropEffects.Move, Drag( form, Step( "B" ), Step( "a1" ) ) );
            Assert.Equal( DragDropEffects.Move, Drag( form, Step( "end" ), Step( "yes" ) ) );
            Assert.Equal( "Greeting[A[{CONTINUE} a1[B[{LINK 'a1'}], A2], {END CONVERSATION} end, {ACCEPT} yes]]", Shape() );
            Assert.False( App.IsSaved() );
            form.Close();
        }

        /// <summary>
        /// Job 12: the three flags toggle (both menus share the handlers), show their marks
        /// (+ Always Show, * Once Only, - Unimportant) in the row, and their check marks follow the
        /// selection.
        /// </summary>
        [Fact]
        public void FlagsShowTheirMarks()
        {
            formMain form = Open();
            ConversationStep a = Step( "A" );
            Select( form, a );
            FormDriver.Click( form, "cmiStepOnceOnly_Click" );
            FormDriver.Click( form, "cmiStepAlwaysShow_Click" );
            FormDriver.Click( form, "cmiStepUnimportant_Click" );
            Assert.Equal( "+*-\"A\"", a.Text() );
            FormDriver.Click( form, "cmiStepOnceOnly_Click" );
            Assert.Equal( "+-\"A\"", a.Text() );
            Assert.False( FormDriver.Get<ToolStripMenuItem>( form, "miConversationOnceOnly" ).Checked );
            Assert.True( FormDriver.Get<ToolStripMenuItem>( form, "miConversationAlwaysShow" ).Checked );

            Select( form, App.GetConversation().GetRoot() );
            Assert.False( FormDriver.Get<ToolStripMenuItem>( form, "cmiStepUnimportant" ).Checked );
            FormDriver.Click( form, "cmiStepUnimportant_Click" );
            Assert.Equal( "-Greeting", App.GetConversation().GetRoot().Text() );
            Select( form, a );
            Assert.True( FormDriver.Get<ToolStripMenuItem>( form, "cmiStepUnimportant" ).Checked );
            form.Close();
        }

        /// <summary>
        /// Job 13: with the tree focused, Undo takes back each edit of the tree in turn (add,
        /// flags, move, change type, drag, delete with a link) until the file is as opened, and
        /// Redo does them all again; the items are enabled only while there is something to do.
        /// </summary>
        [Fact]
        public void UndoAndRedoEveryEdit()
        {
            formMain form = Open();
            Tree( form ).Focus();
            Assert.False( FormDriver.Get<RichTextBox>( form, "boxText" ).Focused );
            string opened = Shape();
            Assert.False( On( form, "miEditUndo" ) || On( form, "tbUndo" ) );

            Select( form, Step( "A" ) );
            FormDriver.Click( form, "miConversationAddDecline_Click" );
            FormDriver.Click( form, "cmiStepAlwaysShow_Click" );
            FormDriver.Click( form, "miStepMoveDown_Click" );
            Select( form, Step( "a1" ) );
            List<string> shown = new List<string>();
            FormDriver.Answer( "Yes", shown );
            FormDriver.Click( form, "miConversationChangeTypeEndConversation_Click" );
            Drag( form, Step( "yes" ), Step( "B" ) );
            Select( form, Step( "a1" ) );
            FormDriver.Answer( "OK", shown );
            FormDriver.Click( form, "miConversationDeleteSelected_Click" );
            string edited = Shape();
            Assert.Equal( "Greeting[B[{ACCEPT} yes], +A[{DECLINE}]]", edited );

            int undone = 0;
            for ( ; undone < 20 && On( form, "miEditUndo" ) && On( form, "tbUndo" ); undone++ )
            {
                FormDriver.Click( form, "miEditUndo_Click" );
            }
            Assert.Equal( opened, Shape() );
            AssertRowsShowAll( form );
            Assert.Equal( 7, undone );

            for ( int i = 0; i < undone; i++ )
            {
                Assert.True( On( form, "miEditRedo" ) && On( form, "tbRedo" ) );
                FormDriver.Click( form, "miEditRedo_Click" );
            }
            Assert.False( On( form, "miEditRedo" ) );
            Assert.Equal( edited, Shape() );
            form.Close();
        }

        /// <summary>
        /// Job 17: a row with a warning in the current language takes the warning colour and its
        /// tooltip lists the warnings; Show All Warnings adds the other languages'; the root
        /// without warnings shows its conversation id (FNV-1 of the English title).
        /// </summary>
        [Fact]
        public void WarningsColourAndTooltip()
        {
            formMain form = New();
            Color warning = FormDriver.Get<ColorManager>( form, "colorManager" ).GetColor( ManagedColor.Warning );
            OLVColumn text = FormDriver.Get<OLVColumn>( form, "columnText" );
            Func<ConversationStep, Color> row = delegate ( ConversationStep step )
            {
                OLVListItem item = new OLVListItem( step );
                item.BackColor = Color.White;
                FormDriver.Call( form, "treeQuest_FormatRow", Args<FormatRowEventArgs>( item ) );
                return item.BackColor;
            };
            Func<ConversationStep, ToolTipShowingEventArgs> tip = delegate ( ConversationStep step )
            {
                ToolTipShowingEventArgs e = Args<ToolTipShowingEventArgs>( step, text );
                FormDriver.Call( form, "treeQuest_CellToolTipShowing", e );
                return e;
            };
            ToolTipShowingEventArgs shown = tip( App.GetConversation().GetRoot() );
            Assert.Equal( "Warnings (1)|Conversation is empty|Warning", shown.Title + "|" + shown.Text + "|" + shown.StandardIcon );
            Assert.Equal( warning, row( App.GetConversation().GetRoot() ) );
            form.Close();

            form = Open();
            text = FormDriver.Get<OLVColumn>( form, "columnText" );
            ConversationStep a = Step( "A" );
            Assert.Equal( Color.White, row( a ) );
            Assert.Null( tip( a ).Text );
            Assert.Equal( warning, row( Step( "yes" ) ) );
            Assert.Equal( "Accept without Action", tip( Step( "yes" ) ).Text );

            ToolStripMenuItem all = FormDriver.Get<ToolStripMenuItem>( form, "miViewShowAllWarnings" );
            all.PerformClick();
            Assert.True( all.Checked );
            Assert.Equal( warning, row( a ) );
            shown = tip( a );
            Assert.Equal( "Warnings (5)", shown.Title );
            Assert.Equal( "Empty Speech (deDE)\nEmpty Speech (frFR)\nEmpty Speech (esES)\nEmpty Speech (itIT)\nEmpty Speech (plPL)", shown.Text );

            shown = tip( App.GetConversation().GetRoot() );
            Assert.Equal( "Greeting|Conversation ID: 8C308390|Info", shown.Title + "|" + shown.Text + "|" + shown.StandardIcon );
            form.Close();
        }
    }
}

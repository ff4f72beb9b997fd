using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Common;
using ConversationEditor;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Conversation > Test Conversation and the rules of ConversationTester.
    /// </summary>
    public class TesterTests
    {
        private static ConversationStep Add( ConversationStep parent, ConversationStep.Type type, string text )
        {
            ConversationStep step = new ConversationStep( type );
            step.SetText( Language.enUS, text );
            return parent.AddStep( step );
        }

        /// <summary>
        /// The text box, then the texts of the reply labels now on the dialog.
        /// </summary>
        private static string Shown( Form dialog )
        {
            string text = FormDriver.Find<TextBox>( dialog ).Text + ":";
            foreach ( Control c in dialog.Controls )
            {
                if ( c is Label )
                {
                    text += " " + c.Text;
                }
            }
            return text;
        }

        /// <summary>
        /// Job 19: Hello - Continue - Bye, whose Link goes back to the Continue (and shows its
        /// text) and whose End offers nothing more; each click shows the next speech and its replies; Close ends it.
        /// </summary>
        [Fact]
        public void ClickThroughToTheEnd()
        {
            Conversation conversation = new Conversation( Language.enUS, "Meeting" );
            ConversationStep hello = Add( conversation.GetRoot(), ConversationStep.Type.Speech, "Hello" );
            ConversationStep next = Add( hello, ConversationStep.Type.Continue, "Go on" );
            ConversationStep bye = Add( next, ConversationStep.Type.Speech, "Bye" );
            bye.AddStep( ConversationStep.CreateLink( next ) );
            Add( bye, ConversationStep.Type.End, "Farewell" );

            formMain form = FormDriver.Start( FormDriver.NewFolder() );
            App.New( conversation );
            MethodInfo clicked = typeof( formTestConversation ).GetMethod( "OptionClicked", BindingFlags.NonPublic | BindingFlags.Instance );
            List<string> seen = new List<string>();
            Form shown = null;
            FormDriver.OnDialog( delegate ( Form dialog )
            {
                shown = dialog;
                try
                {
                    seen.Add( Shown( dialog ) );
                    foreach ( string reply in new string[] { "Go on", "Go on", "Farewell" } )
                    {
                        clicked.Invoke( dialog, new object[] { FormDriver.Find<Label>( dialog, reply ), EventArgs.Empty } );
                        seen.Add( Shown( dialog ) );
                    }
                }
                catch ( Exception e )
                {
                    seen.Add( e.ToString() );
                }
                FormDriver.Find<Button>( dialog, "Close" ).PerformClick();
            } );
            FormDriver.Click( form, "miConversationTest_Click" );
            Assert.Equal( new string[] { "Hello: Go on", "Bye: Go on Farewell", "Bye: Go on Farewell", "Farewell:" }, seen );
            Assert.False( shown.Visible );
            form.Close();
        }

        /// <summary>
        /// A Random shows one of its Speech children (at start and after a Continue), never another
        /// child, each of them over many tries; a Random with no Speech shows itself.
        /// </summary>
        [Fact]
        public void RandomShowsOneOfItsSpeeches()
        {
            Conversation conversation = new Conversation( Language.enUS, "Chance" );
            ConversationStep random = Add( conversation.GetRoot(), ConversationStep.Type.Random, "" );
            ConversationStep heads = Add( random, ConversationStep.Type.Speech, "Heads" );
            ConversationStep tails = Add( random, ConversationStep.Type.Speech, "Tails" );
            ConversationStep again = Add( heads, ConversationStep.Type.Continue, "Again" );
            ConversationStep second = Add( again, ConversationStep.Type.Random, "" );
            ConversationStep one = Add( second, ConversationStep.Type.Speech, "One" );
            Add( second, ConversationStep.Type.End, "Not shown" );
            ConversationStep two = Add( second, ConversationStep.Type.Speech, "Two" );
            ConversationStep empty = Add( tails, ConversationStep.Type.Continue, "Empty" );
            ConversationStep lone = Add( empty, ConversationStep.Type.Random, "Lone" );
            Add( lone, ConversationStep.Type.Continue, "Not shown" );

            ConversationTester tester = new ConversationTester( conversation );
            Assert.True( tester.GetStep() == heads || tester.GetStep() == tails );
            int ones = 0;
            for ( int i = 0; i < 100; ++i )
            {
                tester.SelectOption( again );
                Assert.True( tester.GetStep() == one || tester.GetStep() == two );
                ones += tester.GetStep() == one ? 1 : 0;
            }
            Assert.InRange( ones, 1, 99 );
            tester.SelectOption( empty );
            Assert.Same( lone, tester.GetStep() );
        }

        /// <summary>
        /// A Link under a Continue shows its target Speech; choosing a Link to a Continue goes where
        /// that Continue goes; an Accept is shown itself; a root with no Speech or Random shows the
        /// root.
        /// </summary>
        [Fact]
        public void LinkStandsForItsTargetAndRootWithoutSpeech()
        {
            Conversation conversation = new Conversation( Language.enUS, "Links" );
            conversation.AddStep( ConversationStep.CreateGeneric() );
            ConversationStep ask = Add( conversation.GetRoot(), ConversationStep.Type.Speech, "Ask" );
            ConversationStep first = Add( ask, ConversationStep.Type.Continue, "First" );
            ConversationStep answer = Add( first, ConversationStep.Type.Speech, "Answer" );
            ConversationStep accept = Add( answer, ConversationStep.Type.Accept, "Yes" );
            ConversationStep other = Add( ask, ConversationStep.Type.Continue, "Other" );
            other.AddStep( ConversationStep.CreateLink( answer ) );
            ConversationStep link = ask.AddStep( ConversationStep.CreateLink( first ) );

            ConversationTester tester = new ConversationTester( conversation );
            Assert.Same( ask, tester.GetStep() );
            tester.SelectOption( other );
            Assert.Same( answer, tester.GetStep() );
            tester = new ConversationTester( conversation );
            tester.SelectOption( link );
            Assert.Same( answer, tester.GetStep() );
            tester.SelectOption( accept );
            Assert.Same( accept, tester.GetStep() );

            Conversation bare = new Conversation( Language.enUS, "Bare" );
            bare.AddStep( ConversationStep.CreateGeneric() );
            Assert.Same( bare.GetRoot(), new ConversationTester( bare ).GetStep() );
        }
    }
}

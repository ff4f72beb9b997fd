using System;
using System.Collections.Generic;

namespace ConversationEditor
{
    /// <summary>
    /// Walks a conversation the way a player meets it: GetStep is the step shown, and
    /// SelectOption moves on by one of its replies.
    /// </summary>
    public class ConversationTester
    {
        private ConversationStep step;
        private Random random;

        /// <summary>
        /// Starts at the first Speech or Random under the root, or at the root when it has none.
        /// </summary>
        public ConversationTester( Conversation conversation )
        {
            this.random = new Random();
            ConversationStep root = conversation.GetRoot();
            this.step = this.Show( this.FindNext( root, false ), root );
        }

        public ConversationStep GetStep()
        {
            return this.step;
        }

        /// <summary>
        /// A Continue leads to the first Speech, Random or Link under it, a Link standing for its
        /// target. A Link goes where its target goes. Accept, Decline and End are shown
        /// themselves and offer nothing more.
        /// </summary>
        public void SelectOption( ConversationStep reply )
        {
            if ( reply.GetStepType() == ConversationStep.Type.Link )
            {
                reply = reply.GetLink();
            }
            if ( reply.GetStepType() == ConversationStep.Type.Continue )
            {
                ConversationStep next = this.FindNext( reply, true );
                if ( next != null && next.GetStepType() == ConversationStep.Type.Link )
                {
                    next = next.GetLink();
                }
                this.step = this.Show( next, reply );
            }
            else
            {
                this.step = reply;
            }
        }

        /// <summary>
        /// The first child that is a Speech or a Random, or a Link when withLink; null when none
        /// is.
        /// </summary>
        private ConversationStep FindNext( ConversationStep parent, bool withLink )
        {
            var steps = parent.GetSteps();
            for ( int i = 0; i < steps.Count; ++i )
            {
                var type = steps[i].GetStepType();
                if ( type == ConversationStep.Type.Speech ||
                    type == ConversationStep.Type.Random ||
                    ( withLink && type == ConversationStep.Type.Link ) )
                {
                    return steps[i];
                }
            }
            return null;
        }

        /// <summary>
        /// The step to show for next, or fallback when next is null. A Random shows one of its
        /// Speech children picked at random, or itself when it has none.
        /// </summary>
        private ConversationStep Show( ConversationStep next, ConversationStep fallback )
        {
            if ( next == null )
            {
                return fallback;
            }
            if ( next.GetStepType() == ConversationStep.Type.Random )
            {
                var speeches = new List<ConversationStep>();
                var steps = next.GetSteps();
                for ( int i = 0; i < steps.Count; ++i )
                {
                    if ( steps[i].GetStepType() == ConversationStep.Type.Speech )
                    {
                        speeches.Add( steps[i] );
                    }
                }
                if ( speeches.Count > 0 )
                {
                    return speeches[this.random.Next( speeches.Count )];
                }
            }
            return next;
        }
    }
}

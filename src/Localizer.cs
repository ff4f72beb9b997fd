/*
 * Moves step text between the conversation tree and the per-language block stored after it. A
 * Localization holds one language's texts as a flat list in preorder, skipping Generic steps. When
 * saving, Localizer builds one list for each language that has some non-empty text. When loading,
 * it reads every list, drops unknown language names and writes each remaining list back onto the
 * tree. Both sides depend on the tree's preorder and its set of Generic steps being the same when
 * a list is read as when it was made.
 */
using System;
using System.Collections.Generic;
using Common;

namespace ConversationEditor
{
    /// <summary>
    /// Text of every non-Generic step in one language, keyed by the language's enum name.
    /// </summary>
    class Localization
    {
        private string name;
        private List<string> tags = new List<string>();

        public Localization()
        {
        }

        /// <summary>
        /// GetTag returns null for Generic steps, so they take no slot; every other step adds one
        /// entry, empty or not.
        /// </summary>
        public Localization( Conversation conversation, Common.Language type )
        {
            this.name = type.ToString();

            var steps = conversation.GetSteps();
            for ( int i = 0; i < steps.Count; ++i )
            { 
                var step = steps[i].GetTag( type );
                if ( step != null )
                {
                    this.tags.Add( step );
                }
            }
        }

        /// <summary>
        /// Walks the same preorder and assigns the entries in sequence to non-Generic steps.
        /// Example: for steps root, Generic, Speech, the root gets entry 0 and the Speech gets
        /// entry 1, and the Generic is skipped. The language name is parsed ignoring case, and the
        /// method always returns true.
        /// </summary>
        public bool InsertInto( Conversation conversation )
        {
            var steps = conversation.GetSteps();
            var type = (Common.Language)Enum.Parse( typeof( Common.Language ), this.name, true );

            int index = 0;
            for ( int i = 0; i < steps.Count; ++i )
            {
                var step = steps[i];
                if ( step.GetStepType() != ConversationStep.Type.Generic )
                {
                    step.SetText( type, this.tags[index] );
                    ++index;
                }
            }
            return true;
        }

        /// <summary>
        /// Reads the name, the count, then that many strings; asUnicode selects the older string
        /// reader used for files before version 5.
        /// </summary>
        public void Read( Utility.GameReader reader, bool asUnicode )
        {
            this.name = reader.ReadString();
            int count = reader.ReadInt32();
            for ( int i = 0; i < count; ++i )
            {
                string tag;
                if ( asUnicode )
                {
                    tag = reader.ReadUnicodeString();
                }
                else
                {
                    tag = reader.ReadWString();
                }
                tags.Add( tag );
            }
        }

        public void Write( Utility.GameWriter writer )
        {
            writer.WriteString( this.name );

            writer.WriteInt32( this.tags.Count );
            for ( int i = 0; i < this.tags.Count; ++i )
            {
                writer.WriteWString( this.tags[i] );
            }
        }

        /// <summary>
        /// True when at least one entry is non-empty, so a language with no text at all is not
        /// saved.
        /// </summary>
        public bool IsValid()
        {
            bool valid = false;
            for ( int i = 0; i < tags.Count; ++i )
            {
                if ( tags[i] != "" )
                {
                    valid = true;
                    break;
                }
            }
            return valid;
        }

        public string GetName()
        {
            return this.name;
        }
    }

    public class Localizer
    {
        public const Common.Language defaultLanguage = Common.Language.enUS;

        private Conversation conversation;
        private List<Localization> localizations = new List<Localization>();

        /// <summary>
        /// Accepts a name only when it equals, with exact case, the name of one of the first six
        /// Language values.
        /// </summary>
        private bool Validate( string name )
        {
            for ( int i = 0; i < 6; ++i )
            {
                if ( name == ( (Common.Language)i ).ToString() )
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds one Localization per language and keeps only those with text.
        /// </summary>
        private void GetLocalization()
        {
            for ( int i = 0; i < 6; ++i )
            {
                Localization localization = new Localization( this.conversation, (Common.Language)i );
                if ( localization.IsValid() )
                {
                    this.localizations.Add( localization );
                }
            }
        }

        /// <summary>
        /// Used for reading, where the conversation is only supplied later to InsertLocalization.
        /// </summary>
        public Localizer()
        {
            this.conversation = null;
        }

        public Localizer( Conversation c )
        {
            this.conversation = c;
            GetLocalization();
        }

        public void Write( Utility.GameWriter writer )
        {
            writer.WriteInt32( this.localizations.Count );
            for ( int i = 0; i < this.localizations.Count; ++i )
            {
                this.localizations[i].Write( writer );
            }
        }

        /// <summary>
        /// A list with an unknown language name is still read in full, so the stream stays aligned,
        /// and is then dropped.
        /// </summary>
        public void Read( Utility.GameReader reader, bool asUnicode )
        {
            int count = reader.ReadInt32();
            for ( int i = 0; i < count; ++i )
            {
                Localization localization = new Localization();
                localization.Read( reader, asUnicode );
                if ( Validate( localization.GetName() ) )
                {
                    this.localizations.Add( localization );
                }
            }
        }

        public void InsertLocalization( Conversation q )
        {
            for ( int i = 0; i < this.localizations.Count; ++i )
            {
                this.localizations[i].InsertInto( q );
            }
        }
    }
}

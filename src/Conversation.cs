/*
 * Holds a branching dialogue as a tree of steps under one root and moves it to and from a binary
 * stream. Conversation owns the root and flattens the tree in preorder. That order gives each step
 * its id, lets Link steps store their target as an index, and lines up with the per-language text
 * lists that Localizer writes after the tree. Writing assigns ids, emits the tree without text,
 * then writes the text block and fills in an offset; reading follows the same sequence, then
 * resolves links and puts the text back. ConversationStep also carries the nesting rules between
 * step types, the validation messages and clipboard copy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Common;
using Utility;

namespace ConversationEditor
{
    public class Conversation
    {
        /// <summary>
        /// Format version written into every file. Read branches on the stored version: files below
        /// 6 have no audio path, and files below 5 hold their text in the older string form.
        /// </summary>
        public const int Version = 6;

        /// <summary>
        /// Version of the loaded data. It is the current Version for new conversations, and Read
        /// replaces it with the file's value even when the magic does not match.
        /// </summary>
        private int version;
        /// <summary>
        /// Top Node step. It stays null after the parameterless constructor until Read succeeds,
        /// and IsValid reports that state.
        /// </summary>
        private ConversationStep root;

        public Conversation()
        {
            this.version = Conversation.Version;
            this.root = null;
        }

        /// <summary>
        /// Initializes root conversation step with question text
        /// </summary>
        public Conversation( Common.Language language, string questTitle )
        {
            this.version = Conversation.Version;
            this.root = ConversationStep.CreateRoot( language, questTitle );
        }

        /// <summary>
        /// Appends node, then each subtree in child order (preorder). Example: a root with children
        /// A (which holds A1) and B yields root, A, A1, B, and these become ids 0 to 3.
        /// </summary>
        private void GetStep( ConversationStep node, List<ConversationStep> steps )
        {
            steps.Add( node );
            var substeps = node.GetSteps();
            for ( int i = 0; i < substeps.Count; ++i )
            {
                GetStep( substeps[i], steps );
            }
        }

        /// <summary>
        /// Builds a fresh preorder list on every call, so the indices reflect the tree as it is
        /// now; needs a non-null root.
        /// </summary>
        public List<ConversationStep> GetSteps()
        {
            var results = new List<ConversationStep>();
            this.GetStep( this.root, results );
            return results;
        }

        public ConversationStep GetRoot()
        {
            return this.root;
        }

        /// <summary>
        /// Appends step as the last child of the root and returns the same step, so calls can be
        /// chained.
        /// </summary>
        public ConversationStep AddStep( ConversationStep step )
        {
            this.root.AddStep( step );
            return step;
        }

        /// <summary>
        /// Title is the root's text in the given language, or an empty string when no root exists.
        /// </summary>
        public string GetTitle( Common.Language language )
        {
            if ( this.root != null )
            {
                return this.root.GetTag( language );
            }
            return "";
        }

        /// <summary>
        /// Layout: magic, version, a four-byte slot later filled with the stream position where the
        /// text block starts, a hash of the English title (or a random value when that title is
        /// empty), the tree without text, then the Localizer block.
        /// </summary>
        public void Write( GameWriter writer )
        {
            // Ids must be current before the tree is written, because Link steps serialize their
            // target's id, which is the target's preorder index.
            this.EstablishIds();

            writer.WriteMagic( 'C', 'N', 'V', ' ' );
            writer.WriteInt32( Conversation.Version );

            // Remembers where the offset slot is, so it can be filled once the tree's length is
            // known.
            var pos = writer.Tell();
            writer.WriteUInt32( 0 );

            string tag = this.root.GetTag( Common.Language.enUS );
            if ( tag.Length > 0 )
            {
                writer.WriteUInt32( FNV1.Hash( tag, false ) );
            }
            else
            {
                // There is no English title to hash, so a random 32-bit value is written instead;
                // the cast reinterprets the signed result as unsigned.
                Random rand = new Random();
                writer.WriteUInt32( (uint)rand.Next( int.MinValue, int.MaxValue ) );
            }

            // False keeps the six text strings out of the tree, because the text goes into the
            // Localizer block instead.
            this.root.Write( writer, false );

            var posTemp = writer.Tell();

            // The Localizer constructor gathers one text list for each language that has any
            // non-empty text.
            Localizer localizer = new Localizer( this );
            localizer.Write( writer );

            // Fills the earlier slot with the position where the text block begins.
            writer.Seek( pos );
            writer.WriteUInt32( posTemp );
        }

        /// <summary>
        /// Returns false for a wrong magic or a version below 2. In either case the version field
        /// keeps the value that was read.
        /// </summary>
        public bool Read( GameReader reader )
        {
            bool valid = reader.ReadMagic( 'C', 'N', 'V', ' ' );
            this.version = reader.ReadInt32();
            if ( valid )
            {
                // Version 4 and later carry the text-block offset slot. It is read and ignored,
                // because the text block follows the tree directly.
                if ( this.version >= 4 )
                {
                    reader.ReadUInt32();
                }
                // Version 2 and later carry the title hash, which is also skipped.
                if ( this.version >= 2 )
                {
                    reader.ReadUInt32();

                    // The root is created as a Node, but its Read overwrites the type from the
                    // stream. Text is not read here because it lives in the Localizer block.
                    this.root = new ConversationStep( ConversationStep.Type.Node );
                    this.root.Read( reader, this.version, false );

                    // Links are resolved before text is inserted. Both steps rely on the tree's
                    // preorder matching the order used when writing.
                    this.EstablishLinks();

                    Localizer localizer = new Localizer();
                    // Files older than version 5 stored their text for ReadUnicodeString rather
                    // than ReadWString.
                    localizer.Read( reader, this.version < 5 );
                    // Each language's text list is assigned back onto the non-Generic steps in
                    // preorder.
                    localizer.InsertLocalization( this );

                    return true;
                }
            }

            return false;
        }

        public bool IsValid()
        {
            return this.root != null;
        }

        /// <summary>
        /// Numbers every step by its preorder position, with the root as 0. Must run after any edit
        /// that adds, removes or reorders steps and before writing, because link targets are saved
        /// as these numbers.
        /// </summary>
        public void EstablishIds()
        {
            var steps = this.GetSteps();

            for ( int i = 0; i < steps.Count; ++i )
            {
                steps[i].SetId( i );
            }
        }

        /// <summary>
        /// After Read, a Link step's id holds its target's preorder index. Other steps keep
        /// whatever id they had, which is 0 for freshly read steps, so their link is set to the
        /// root. An out-of-range id is reset to 0, a Link holding one becomes Generic, and one
        /// message box reports all such cases. Example: with 5 steps, id 7 fails the range check,
        /// so the id becomes 0 and the Link becomes Generic.
        /// </summary>
        public void EstablishLinks()
        {
            bool error = false;
            var steps = this.GetSteps();

            for ( int i = 0; i < steps.Count; ++i )
            {
                int index = steps[i].GetId();
                if ( index >= 0 && index < steps.Count )
                {
                    steps[i].SetLink( steps[index] );
                }
                else
                {
                    steps[i].SetId( 0 );
                    if ( steps[i].GetStepType() == ConversationStep.Type.Link )
                    {
                        // SetType is used rather than SetStepType so that the step keeps its
                        // children.
                        steps[i].SetType( ConversationStep.Type.Generic );
                    }
                    error = true;
                }
            }
            if ( error )
            {
                MessageBox.Show( "Invalid links removed!", "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }

        public int GetVersion()
        {
            return version;
        }
    }

    /// <summary>
    /// One node of the dialogue tree: its type, per-language text, flags, optional audio path,
    /// conditions and actions, ordered children, a parent back-reference and, for Link steps, a
    /// target step plus the id used to save it.
    /// </summary>
    public class ConversationStep
    {
        public enum Type
        {
            Node,
            Speech,
            Continue,
            Accept,
            Decline,
            Generic,
            End,
            Link,
            Random,
        };

        /// <summary>
        /// Bit flags combined with OR. The comment after each value is the marker that Text puts in
        /// front of the step's display string.
        /// </summary>
        public enum Flag
        {
            None = 0,
            OnceOnly = 1 << 0,      // *
            AlwaysShow = 1 << 1,    // +
            Unimportant = 1 << 2,   // -
        };

        /// <summary>
        /// Validation message from GetErrors, paired with the language it concerns.
        /// </summary>
        public struct Error
        {
            public Common.Language language;
            public string text;

            public Error( Common.Language l, string t )
            {
                this.language = l;
                this.text = t;
            }
        };

        /// <summary>
        /// Back-reference set by AddStep and Read. It is null for the root and for steps detached
        /// with RemoveStep.
        /// </summary>
        private ConversationStep parent;
        private ConversationStep.Type type;

        /// <summary>
        /// One string per language, indexed by the Language value cast to int. The loops over it
        /// assume exactly six entries.
        /// </summary>
        private string[] tag;

        private ScriptableConditionCollection conditions;
        private ScriptableActionCollection actions;

        private List<ConversationStep> steps;

        /// <summary>
        /// Target of a Link step. It is saved as the target's id and rebuilt by
        /// Conversation.EstablishLinks after reading.
        /// </summary>
        private ConversationStep link;

        /// <summary>
        /// Preorder index set by Conversation.EstablishIds. For a Link step that has just been
        /// read, it temporarily holds the target's index instead.
        /// </summary>
        private int id;

        private Flag flags;

        /// <summary>
        /// An empty string means no voice-over file; Text marks steps that have one.
        /// </summary>
        private string audioFile;

        /// <summary>
        /// All six texts start empty, and new collections and an empty child list are created, so
        /// only parent and link begin as null.
        /// </summary>
        public ConversationStep( ConversationStep.Type stepType )
        {
            this.parent = null;
            this.type = stepType;

            this.tag = new string[6];

            this.actions = new ScriptableActionCollection();
            this.conditions = new ScriptableConditionCollection();

            this.steps = new List<ConversationStep>();

            this.flags = Flag.None;

            this.audioFile = "";

            for ( int i = 0; i < 6; ++i )
            {
                this.tag[i] = "";
            }
        }

        /// <summary>
        /// Unlike GetText, returns null for Generic steps. Localization relies on this to leave
        /// Generic steps out of its text lists.
        /// </summary>
        public string GetTag( Common.Language language )
        {
            if ( this.type == Type.Generic )
            {
                // Generic conditions/actions do not have text
                return null;
            }
            return tag[(int)language];
        }

        /// <summary>
        /// Returns the live child list, not a copy, so changes made through it skip the parent
        /// bookkeeping in AddStep.
        /// </summary>
        public List<ConversationStep> GetSteps()
        {
            return steps;
        }

        /// <summary>
        /// Builds the display string: '[VO] ' if an audio file is set, then the '+', '*' and '-'
        /// markers for AlwaysShow, OnceOnly and Unimportant, then a type label with the text in the
        /// application language. Reply types fall back to the bare label when the first language
        /// slot is empty, even if the current language has text. Example: a Continue with audio,
        /// AlwaysShow, OnceOnly and text 'Go' in both slots gives '[VO] +*{CONTINUE} Go'.
        /// </summary>
        [Obfuscation( Feature = "symbolrenaming" )]
        public string Text()
        {
            StringBuilder result = new StringBuilder();
            if ( audioFile != "" )
            {
                result.Append( "[VO] " );
            }
            if ( ( this.flags & Flag.AlwaysShow ) != 0 )
            {
                result.Append( "+" );
            }
            if ( ( this.flags & Flag.OnceOnly ) != 0 )
            {
                result.Append( "*" );
            }
            if ( ( this.flags & Flag.Unimportant ) != 0 )
            {
                result.Append( "-" );
            }

            int language = (int)App.GetLanguage();
            if ( this.type == Type.Node )
            {
                result.Append( string.Format( "{0}", tag[language] ) );
            }
            else if ( this.type == Type.Continue )
            {
                if ( tag[0] == "" )
                {
                    result.Append( "{CONTINUE}" );
                }
                else
                {
                    // Doubled braces are format escapes that produce literal { and } around the
                    // label.
                    result.Append( string.Format( "{{CONTINUE}} {0}", tag[language] ) );
                }
            }
            else if ( this.type == Type.Accept )
            {
                if ( tag[0] == "" )
                {
                    result.Append( "{ACCEPT}" );
                }
                else
                {
                    result.Append( string.Format( "{{ACCEPT}} {0}", tag[language] ) );
                }
            }
            else if ( this.type == Type.Decline )
            {
                if ( tag[0] == "" )
                {
                    result.Append( "{DECLINE}" );
                }
                else
                {
                    result.Append( string.Format( "{{DECLINE}} {0}", tag[language] ) );
                }
            }
            else if ( this.type == Type.End )
            {
                if ( tag[0] == "" )
                {
                    result.Append( "{END CONVERSATION}" );
                }
                else
                {
                    result.Append( string.Format( "{{END CONVERSATION}} {0}", tag[language] ) );
                }
            }
            else if ( this.type == Type.Generic )
            {
                result.Append( "{CONDITION/ACTION}" );
            }
            else if ( this.type == Type.Link )
            {
                // A Link shows its target's text in the current language inside the label, then
                // its own text; link must be set for this.
                result.Append( string.Format( "{{LINK '{0}'}} {1}", link.GetText( App.GetLanguage() ), tag[language] ) );
            }
            else if ( this.type == Type.Random )
            {
                result.Append( string.Format( "{{RANDOM}} {0}", tag[language] ) );
            }
            else
            {
                // Speech, and any type not matched above, is shown in quotes.
                result.AppendFormat( "\"{0}\"", tag[language] );
            }
            return result.ToString();
        }

        /// <summary>
        /// Type label without any text. The root Node reads as the quest name, and Generic gives an
        /// empty string.
        /// </summary>
        public string GetTypeString()
        {
            if ( this.type == Type.Decline )
            {
                return "{DECLINE}";
            }
            if ( this.type == Type.Accept )
            {
                return "{ACCEPT}";
            }
            if ( this.type == Type.Continue )
            {
                return "{CONTINUE}";
            }
            if ( this.type == Type.End )
            {
                return "{END CONVERSATION}";
            }
            if ( this.type == Type.Node )
            {
                return "{QUEST NAME}";
            }
            if ( this.type == Type.Speech )
            {
                return "{SPEECH}";
            }
            if ( this.type == Type.Link )
            {
                return "{LINK}";
            }
            if ( this.type == Type.Random )
            {
                return "{RANDOM}";
            }
            return "";
        }

        /// <summary>
        /// Returns the raw text for any type, including Generic, unlike GetTag.
        /// </summary>
        public string GetText( Common.Language language )
        {
            return this.tag[(int)language];
        }

        public void SetText( Common.Language language, string text )
        {
            this.tag[(int)language] = text;
        }

        [Obfuscation( Feature = "symbolrenaming" )]
        public string Action( Common.Language language, string workingDir, string modName )
        {
            return this.actions.GetDescription( language, workingDir, modName, false );
        }

        [Obfuscation( Feature = "symbolrenaming" )]
        public string Condition( Common.Language language, string workingDir, string modName )
        {
            return this.conditions.GetDescription( language, workingDir, modName, false );
        }

        /// <summary>
        /// Appends at the end and makes this step the child's parent; the nesting rules in
        /// CanContain are not checked here.
        /// </summary>
        public ConversationStep AddStep( ConversationStep step )
        {
            this.steps.Add( step );
            step.SetParent( this );
            return step;
        }

        /// <summary>
        /// Inserts at index and shifts later children down; index may equal the child count, which
        /// appends.
        /// </summary>
        public ConversationStep AddStep( ConversationStep step, int index )
        {
            this.steps.Insert( index, step );
            step.SetParent( this );
            return step;
        }

        /// <summary>
        /// Inserts step directly in front of before, which must already be a child.
        /// </summary>
        public ConversationStep AddStep( ConversationStep step, ConversationStep before )
        {
            int index = this.steps.IndexOf( before );
            this.steps.Insert( index, step );
            step.SetParent( this );
            return step;
        }

        /// <summary>
        /// The factory methods set text in one language only; the other five slots stay empty.
        /// </summary>
        public static ConversationStep CreateRoot( Common.Language language, string text )
        {
            var root = new ConversationStep( ConversationStep.Type.Node );
            root.tag[(int)language] = text;
            return root;
        }

        public static ConversationStep CreateSpeech( Common.Language language, string text )
        {
            var conv = new ConversationStep( ConversationStep.Type.Speech );
            conv.tag[(int)language] = text;
            return conv;
        }

        public static ConversationStep CreateLink( ConversationStep linkedStep )
        {
            var conv = new ConversationStep( ConversationStep.Type.Link );
            conv.SetLink( linkedStep );
            return conv;
        }

        public static ConversationStep CreateContinue( Common.Language language, string text )
        {
            var conv = new ConversationStep( ConversationStep.Type.Continue );
            conv.tag[(int)language] = text;
            return conv;
        }

        public static ConversationStep CreateAccept( Common.Language language, string text )
        {
            var conv = new ConversationStep( ConversationStep.Type.Accept );
            conv.tag[(int)language] = text;
            return conv;
        }

        public static ConversationStep CreateDecline( Common.Language language, string text )
        {
            var conv = new ConversationStep( ConversationStep.Type.Decline );
            conv.tag[(int)language] = text;
            return conv;
        }

        public static ConversationStep CreateEnd( Common.Language language, string text )
        {
            var conv = new ConversationStep( ConversationStep.Type.End );
            conv.tag[(int)language] = text;
            return conv;
        }

        public static ConversationStep CreateRandom( Common.Language language, string text )
        {
            var conv = new ConversationStep( ConversationStep.Type.Random );
            conv.tag[(int)language] = text;
            return conv;
        }

        /// <summary>
        /// Generic steps carry no text, only conditions and actions.
        /// </summary>
        public static ConversationStep CreateGeneric()
        {
            return new ConversationStep( ConversationStep.Type.Generic );
        }

        /// <summary>
        /// Every type may take children; CanContain decides which children are allowed.
        /// </summary>
        public bool CanHaveSubSteps()
        {
            return true;
        }

        /// <summary>
        /// Whether step may be added as a child. Speech and Random go under Node, Continue or
        /// Random; Continue, Accept, Decline and End go under Speech or Random; a Link where its
        /// target may be linked to; Generic goes anywhere. A Generic parent defers to its own
        /// parent, so a Generic needs a parent.
        /// </summary>
        public bool CanContain( ConversationStep step )
        {
            Type t = step.GetStepType();
            if ( t == Type.Speech || t == Type.Random )
            {
                return CanContainSpeech();
            }
            else if ( t == Type.Link )
            {
                return CanContainLink( step.GetLink() );
            }
            else if ( t == Type.Continue || t == Type.Accept || t == Type.Decline || t == Type.End )
            {
                return CanContainContinueAcceptDeclineEnd();
            }
            else if ( t == Type.Generic )
            {
                return CanContainGeneric();
            }
            // A Node step falls through to false, so the root type can never be added as a child.
            return false;
        }

        /// <summary>
        /// A Generic step has no nesting rules of its own and answers for its parent, recursing
        /// through chains of Generic steps.
        /// </summary>
        public bool CanContainSpeech()
        {
            if ( this.type == Type.Generic )
            {
                return this.parent.CanContainSpeech();
            }

            return this.type == Type.Node ||
                this.type == Type.Continue ||
                this.type == Type.Random;
        }

        public bool CanContainContinueAcceptDeclineEnd()
        {
            if ( this.type == Type.Generic ) // Generic inherits
            {
                return this.parent.CanContainContinueAcceptDeclineEnd();
            }
            return this.type == Type.Speech ||
                this.type == Type.Random;
        }

        /// <summary>
        /// Links may only connect speech and replies: Speech or Random steps may link to a
        /// Continue, and a Continue may link to a Speech. Every other pairing is refused, including
        /// links to Accept, Decline, End or Random.
        /// </summary>
        public bool CanContainLink( ConversationStep toStep )
        {
            if ( this.type == Type.Generic ) // Generic inherits
            {
                return this.parent.CanContainLink( toStep );
            }

            if ( this.type == Type.Speech ||
                this.type == Type.Random )
            {
                return toStep.GetStepType() == Type.Continue;
            }
            return this.type == Type.Continue &&
                toStep.GetStepType() == Type.Speech;
        }

        /// <summary>
        /// Allowed under every non-Generic step that is reached after walking up through Generic
        /// parents.
        /// </summary>
        public bool CanContainGeneric()
        {
            if ( this.type == Type.Generic )
            {
                return this.parent.CanContainGeneric();
            }
            return true;
        }

        public bool CanChangeType()
        {
            if ( this.type == Type.Continue ||
                this.type == Type.Accept ||
                this.type == Type.Decline ||
                this.type == Type.End )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// False for the root and for detached steps; otherwise true unless this step is already
        /// the first child.
        /// </summary>
        public bool CanMoveUp()
        {
            if ( this.parent == null ||
                this.type == Type.Node )
            {
                return false;
            }
            var steps = this.parent.GetSteps();
            var index = steps.IndexOf( this );

            return index > 0;
        }

        public bool CanMoveDown()
        {
            if ( this.parent == null ||
                this.type == Type.Node )
            {
                return false;
            }
            var steps = this.parent.GetSteps();
            var index = steps.IndexOf( this );

            return index < this.parent.GetSteps().Count - 1;
        }

        public int GetNumSteps()
        {
            return this.steps.Count;
        }

        public ConversationStep.Type GetStepType()
        {
            return this.type;
        }

        /// <summary>
        /// Switching to any type other than Continue discards all children, even when the new type
        /// could hold some. SetType changes the type alone.
        /// </summary>
        public void SetStepType( ConversationStep.Type stepType )
        {
            this.type = stepType;
            if ( this.type != Type.Continue )
            {
                this.steps.Clear();
            }
        }

        public void ClearConditions()
        {
            this.conditions.Clear();
        }

        public void ClearActions()
        {
            this.actions.Clear();
        }

        public void AddCondition( ScriptableCondition condition )
        {
            this.conditions.Add( condition );
        }

        public void AddAction( ScriptableAction action )
        {
            this.actions.Add( action );
        }

        public void UpdateCondition( ScriptableCondition old, ScriptableCondition replacement )
        {
            this.conditions.Replace( old, replacement );
        }

        public void SetAction( ScriptableAction old, ScriptableAction replacement )
        {
            this.actions.Replace( old, replacement );
        }

        /// <summary>
        /// Finds step by reference and swaps it with its previous sibling. Example: with children
        /// a, b, c and step c, the index is 2, and c is removed and reinserted at 1, giving a, c,
        /// b. Returns false for the first child or for a step that is not found (index -1).
        /// </summary>
        public bool MoveChildUp( ConversationStep step )
        {
            int index = -1;
            for ( int i = 0; i < this.steps.Count; ++i )
            {
                if ( this.steps[i] == step )
                {
                    index = i;
                    break;
                }
            }

            if ( index > 0 )
            {
                this.steps.RemoveAt( index );
                this.steps.Insert( index - 1, step );
                return true;
            }
            return false;
        }
        /// <summary>
        /// Mirror of MoveChildUp: the step is reinserted one place later, and the method returns
        /// false when the step is already last.
        /// </summary>
        public bool MoveChildDown( ConversationStep step )
        {
            int index = -1;
            for ( int i = 0; i < this.steps.Count; ++i )
            {
                if ( this.steps[i] == step )
                {
                    index = i;
                    break;
                }
            }

            if ( index < this.steps.Count - 1 )
            {
                this.steps.RemoveAt( index );
                this.steps.Insert( index + 1, step );
                return true;
            }
            return false;
        }

        /// <summary>
        /// Moves this step within its parent's child list; a step with no parent cannot move.
        /// </summary>
        public bool MoveUp()
        {
            if ( this.parent != null )
            {
                return this.parent.MoveChildUp( this );
            }
            return false;
        }

        public bool MoveDown()
        {
            if ( this.parent != null )
            {
                return this.parent.MoveChildDown( this );
            }
            return false;
        }

        /// <summary>
        /// Removes step from this list but leaves its parent reference set, unlike RemoveStep.
        /// </summary>
        public void Delete( ConversationStep step )
        {
            this.steps.Remove( step );
        }

        public void Delete()
        {
            if ( this.parent != null )
            {
                this.parent.Delete( this );
            }
        }

        public void SetParent( ConversationStep step )
        {
            this.parent = step;
        }

        /// <summary>
        /// Writes this step, then its subtree in preorder: child count, type, flags, the target id
        /// for Link steps (-1 when unset), the six texts only if writeText is true, the audio path,
        /// conditions, actions, then each child. The count comes first so Read knows how many child
        /// records follow. Link ids are written as stored, so they only match the tree after
        /// EstablishIds.
        /// </summary>
        public void Write( GameWriter writer, bool writeText )
        {

            writer.WriteInt32( this.steps.Count );
            writer.WriteInt32( (int)this.type );

            writer.WriteUInt32( (uint)this.flags );

            if ( this.type == Type.Link )
            {
                if ( this.link != null )
                {
                    writer.WriteInt32( this.link.GetId() );
                }
                else
                {
                    writer.WriteInt32( -1 );
                }
            }

            if ( writeText )
            {
                for ( int i = 0; i < 6; ++i )
                {
                    writer.WriteWString( this.tag[i] );
                }
            }

            writer.WriteString( this.audioFile );

            this.conditions.Write( writer );
            this.actions.Write( writer );

            for ( int i = 0; i < this.steps.Count; ++i )
            {
                this.steps[i].Write( writer, writeText );
            }
        }

        /// <summary>
        /// Mirrors Write field by field. The version decides whether the audio path is present (6
        /// and later), and the same version and readText are passed down to every child.
        /// </summary>
        public bool Read( GameReader reader, int version, bool readText )
        {
            int count = reader.ReadInt32();
            this.type = (Type)reader.ReadInt32();
            this.flags = (Flag)reader.ReadUInt32();

            if ( this.type == Type.Link )
            {
                // For a Link, this is the target's index, not the step's own id; EstablishLinks
                // turns it into a reference.
                this.id = reader.ReadInt32();
            }

            if ( readText )
            {
                for ( int i = 0; i < 6; ++i )
                {
                    this.tag[i] = reader.ReadWString();
                }
            }

            if ( version >= 6 )
            {
                this.audioFile = reader.ReadString();
            }

            this.conditions.Read( reader );
            this.actions.Read( reader );

            // Existing children are discarded, so reading into a used step replaces its subtree.
            this.steps.Clear();

            for ( int i = 0; i < count; ++i )
            {
                // Placeholder type that the child's own Read overwrites. The parent is set before
                // reading, so each child is attached as soon as it is built.
                ConversationStep child = new ConversationStep( Type.Node );
                child.SetParent( this );
                this.steps.Add( child );
                child.Read( reader, version, readText );
            }
            return true;
        }

        public ConversationStep GetParent()
        {
            return parent;
        }

        /// <summary>
        /// Returns null instead of an empty list when nothing is wrong, and checks only this step,
        /// not its children. Speech reports each empty language separately under that language; the
        /// other messages use the language passed in.
        /// </summary>
        public List<Error> GetErrors( Common.Language language )
        {
            List<Error> errors = new List<Error>();
            if ( this.type == Type.Continue )
            {
                if ( this.steps.Count == 0 )
                {
                    errors.Add( new Error( language, "Conversation must end with accept, decline, end or link" ) );
                }
            }
            else if ( this.type == Type.Speech )
            {
                // Check if any tags are empty
                for ( int i = 0; i < 6; ++i )
                {
                    if ( this.tag[i] == "" ||
                        this.tag[i] == null )
                    {
                        errors.Add( new Error( (Language)i,
                            string.Format( "Empty Speech ({0})", (Language)i ) ) );
                    }
                }

                bool foundEnd = false;
                for ( int i = 0; i < this.steps.Count; ++i )
                {
                    if ( this.steps[i].GetStepType() == Type.Continue ||
                        this.steps[i].GetStepType() == Type.Accept ||
                        this.steps[i].GetStepType() == Type.Decline ||
                        this.steps[i].GetStepType() == Type.End ||
                        this.steps[i].GetStepType() == Type.Link )
                    {
                        foundEnd = true;
                        break;
                    }
                }
                // A Speech needs at least one reply or Link child unless its parent is Random;
                // GetParent must not be null here.
                if ( !foundEnd &&
                    GetParent().GetStepType() != Type.Random )
                {
                    errors.Add( new Error( language, "Conversation must end with accept/decline/end" ) );
                }
            }
            else if ( this.type == Type.Node )
            {
                if ( this.steps.Count == 0 )
                {
                    errors.Add( new Error( language, "Conversation is empty" ) );
                }
            }
            else if ( this.type == Type.Accept )
            {
                if ( this.actions.IsEmpty() )
                {
                    errors.Add( new Error( language, "Accept without Action" ) );
                }
            }
            else if ( this.type == Type.Generic )
            {
                if ( this.actions.IsEmpty() && this.conditions.IsEmpty() )
                {
                    errors.Add( new Error( language, "Generic without Action/Condition" ) );
                }
            }
            if ( errors.Count > 0 )
            {
                return errors;
            }
            return null;
        }

        public ScriptableConditionCollection GetConditions()
        {
            return conditions;
        }

        public ScriptableActionCollection GetActions()
        {
            return actions;
        }

        /// <summary>
        /// Detaches this step from its parent and clears the parent reference, so CanMoveUp and
        /// CanMoveDown then return false.
        /// </summary>
        public void Remove()
        {
            if ( this.parent != null )
            {
                this.parent.RemoveStep( this );
            }
        }

        public void RemoveStep( ConversationStep step )
        {
            this.steps.Remove( step );
            step.parent = null;
        }

        /// <summary>
        /// Searches all descendants for step; unlike Contains, this step itself does not count.
        /// </summary>
        public bool HasChildRecursive( ConversationStep step )
        {
            if ( this.steps.Contains( step ) )
            {
                return true;
            }
            for ( int i = 0; i < this.steps.Count; ++i )
            {
                if ( this.steps[i].HasChildRecursive( step ) )
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Serializes this subtree with its text after a CBCS magic into a MemoryStream, which is
        /// placed on the clipboard under the format name MemoryStream. Link ids are written as last
        /// set by EstablishIds.
        /// </summary>
        public void CopyToClipboard()
        {
            var stream = new MemoryStream();
            GameWriter writer = new GameWriter( stream );
            writer.WriteMagic( 'C', 'B', 'C', 'S' );
            this.Write( writer, true );
            Clipboard.SetData( "MemoryStream", stream );
        }

        /// <summary>
        /// Reads a subtree back, returning null when the clipboard holds no such stream or the
        /// magic differs. Data is read as the current Version with text. The result has no parent,
        /// and its Link steps still hold ids rather than references.
        /// </summary>
        public static ConversationStep CreateFromClipboard()
        {
            ConversationStep step = null;
            var stream = (MemoryStream)Clipboard.GetData( "MemoryStream" );
            if ( stream != null )
            {
                var reader = new GameReader( stream );
                if ( reader.ReadMagic( 'C', 'B', 'C', 'S' ) )
                {
                    step = new ConversationStep( ConversationStep.Type.Node );
                    step.Read( reader, Conversation.Version, true );
                }
            }
            return step;
        }

        public ConversationStep GetLink()
        {
            return this.link;
        }

        public void SetLink( ConversationStep linkedStep )
        {
            this.link = linkedStep;
        }

        public int GetId()
        {
            return this.id;
        }

        public void SetId( int identifier )
        {
            this.id = identifier;
        }

        /// <summary>
        /// Changes the type without clearing children, unlike SetStepType.
        /// </summary>
        public void SetType( ConversationStep.Type t )
        {
            this.type = t;
        }

        /// <summary>
        /// True when step is this step or any of its descendants.
        /// </summary>
        public bool Contains( ConversationStep step )
        {
            if ( this == step )
            {
                return true;
            }
            for ( int i = 0; i < this.steps.Count; ++i )
            {
                if ( this.steps[i].Contains( step ) )
                {
                    return true;
                }
            }
            return false;
        }

        public Flag GetFlags()
        {
            return this.flags;
        }

        public void SetFlags( Flag newFlags )
        {
            this.flags = newFlags;
        }

        /// <summary>
        /// XOR flips the given bits: set bits are cleared and clear bits are set.
        /// </summary>
        public void ToggleFlag( Flag flag )
        {
            this.flags ^= flag;
        }

        public string GetAudioFile()
        {
            return this.audioFile;
        }

        public void SetAudioFile( string resourcePath )
        {
            this.audioFile = resourcePath;
        }

    }
}

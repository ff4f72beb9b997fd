using System.Collections.Generic;
using System.Text;
using Utility;

namespace Common
{
    /// <summary>
    /// Something a step does when it is chosen. In files each action is its Type as an Int32
    /// followed by its own fields.
    /// </summary>
    public abstract class ScriptableAction
    {
        /// <summary>
        /// The inline editors list these names and formMain parses them back with Enum.Parse.
        /// </summary>
        public enum Type
        {
            LuaScript,
            QuestTask,
        }

        public static ScriptableAction Create( Type type )
        {
            if ( type == Type.QuestTask )
            {
                return new ScriptableAction_QuestTask();
            }
            return new ScriptableAction_LuaScript();
        }

        public abstract Type GetActionType();

        /// <summary>
        /// Values are put between apostrophes, which ParamRenderer draws bold.
        /// </summary>
        public abstract string GetDescription();

        public abstract void Read( GameReader reader );

        public abstract void Write( GameWriter writer );
    }

    /// <summary>
    /// Runs the named function of the current mod's Lua scripts. Fields: the function name as a
    /// String.
    /// </summary>
    public class ScriptableAction_LuaScript : ScriptableAction
    {
        private string function = "";

        public string GetFunction()
        {
            return this.function;
        }

        public void SetFunction( string name )
        {
            this.function = name;
        }

        public override Type GetActionType()
        {
            return Type.LuaScript;
        }

        public override string GetDescription()
        {
            return string.Format( "Run Lua script '{0}'", this.function );
        }

        public override void Read( GameReader reader )
        {
            this.function = reader.ReadString();
        }

        public override void Write( GameWriter writer )
        {
            writer.WriteString( this.function );
        }
    }

    /// <summary>
    /// Sets the quest to the given task; task 0 gives the quest. The quest is a .qst path relative
    /// to the build directory (or the mod's folder) with '/' separators. Fields: the path as a
    /// String, then the task as an Int32.
    /// </summary>
    public class ScriptableAction_QuestTask : ScriptableAction
    {
        private string quest = "";
        private int task = 0;

        public string GetQuest()
        {
            return this.quest;
        }

        public void SetQuest( string path )
        {
            this.quest = path;
        }

        public int GetTask()
        {
            return this.task;
        }

        public void SetTask( int index )
        {
            this.task = index;
        }

        public override Type GetActionType()
        {
            return Type.QuestTask;
        }

        public override string GetDescription()
        {
            if ( this.task == 0 )
            {
                return string.Format( "Give quest '{0}'", this.quest );
            }
            return string.Format( "Set quest '{0}' to task '{1}'", this.quest, this.task );
        }

        public override void Read( GameReader reader )
        {
            this.quest = reader.ReadString();
            this.task = reader.ReadInt32();
        }

        public override void Write( GameWriter writer )
        {
            writer.WriteString( this.quest );
            writer.WriteInt32( this.task );
        }
    }

    /// <summary>
    /// A step's actions, in the order they run. Layout: count, then each action as its type
    /// followed by its fields.
    /// </summary>
    public class ScriptableActionCollection
    {
        private List<ScriptableAction> actions = new List<ScriptableAction>();

        public void Add( ScriptableAction action )
        {
            this.actions.Add( action );
        }

        public void Remove( ScriptableAction action )
        {
            this.actions.Remove( action );
        }

        /// <summary>
        /// The replacement takes the old action's place in the list.
        /// </summary>
        public void Replace( ScriptableAction old, ScriptableAction replacement )
        {
            int index = this.actions.IndexOf( old );
            if ( index >= 0 )
            {
                this.actions[index] = replacement;
            }
        }

        public void Clear()
        {
            this.actions.Clear();
        }

        public bool IsEmpty()
        {
            return this.actions.Count == 0;
        }

        public int GetCount()
        {
            return this.actions.Count;
        }

        /// <summary>
        /// Null outside the list.
        /// </summary>
        public ScriptableAction GetAction( int index )
        {
            if ( index < 0 || index >= this.actions.Count )
            {
                return null;
            }
            return this.actions[index];
        }

        public void Read( GameReader reader )
        {
            int count = reader.ReadInt32();
            this.actions.Clear();
            for ( int i = 0; i < count; ++i )
            {
                ScriptableAction action = ScriptableAction.Create( (ScriptableAction.Type)reader.ReadInt32() );
                action.Read( reader );
                this.actions.Add( action );
            }
        }

        public void Write( GameWriter writer )
        {
            writer.WriteInt32( this.actions.Count );
            for ( int i = 0; i < this.actions.Count; ++i )
            {
                writer.WriteInt32( (int)this.actions[i].GetActionType() );
                this.actions[i].Write( writer );
            }
        }

        /// <summary>
        /// The actions' descriptions joined with ", ", or one a line when lines is true. "" when
        /// there are none.
        /// </summary>
        public string GetDescription( Language language, string workingDir, string modName, bool lines )
        {
            StringBuilder result = new StringBuilder();
            for ( int i = 0; i < this.actions.Count; ++i )
            {
                if ( i > 0 )
                {
                    result.Append( lines ? "\n" : ", " );
                }
                result.Append( this.actions[i].GetDescription() );
            }
            return result.ToString();
        }
    }
}

using System.Collections.Generic;
using System.Text;
using Utility;

namespace Common
{
    /// <summary>
    /// How a step's conditions combine: all of them must hold, or any one of them.
    /// </summary>
    public enum ScriptableConditionOperator
    {
        And,
        Or,
    }

    /// <summary>
    /// A condition that decides whether a step is offered. In files each condition is its Type as
    /// an Int32 followed by its own fields.
    /// </summary>
    public abstract class ScriptableCondition
    {
        /// <summary>
        /// The inline editors list these names and formMain parses them back with Enum.Parse.
        /// </summary>
        public enum Type
        {
            LuaScript,
            QuestTask,
        }

        public static ScriptableCondition Create( Type type )
        {
            if ( type == Type.QuestTask )
            {
                return new ScriptableCondition_QuestTask();
            }
            return new ScriptableCondition_LuaScript();
        }

        public abstract Type GetConditionType();

        /// <summary>
        /// Values are put between apostrophes, which ParamRenderer draws bold.
        /// </summary>
        public abstract string GetDescription();

        public abstract void Read( GameReader reader );

        public abstract void Write( GameWriter writer );
    }

    /// <summary>
    /// Holds when the named function of the current mod's Lua scripts returns true. Fields: the
    /// function name as a String.
    /// </summary>
    public class ScriptableCondition_LuaScript : ScriptableCondition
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

        public override Type GetConditionType()
        {
            return Type.LuaScript;
        }

        public override string GetDescription()
        {
            return string.Format( "Lua script '{0}'", this.function );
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
    /// Holds while the quest is at the given task. The quest is a .qst path relative to the build
    /// directory (or the mod's folder) with '/' separators. Fields: the path as a String, then the
    /// task as an Int32.
    /// </summary>
    public class ScriptableCondition_QuestTask : ScriptableCondition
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

        public override Type GetConditionType()
        {
            return Type.QuestTask;
        }

        public override string GetDescription()
        {
            return string.Format( "Quest '{0}' at task '{1}'", this.quest, this.task );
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
    /// A step's conditions and the operator joining them. Layout: operator, count, then each
    /// condition as its type followed by its fields.
    /// </summary>
    public class ScriptableConditionCollection
    {
        private List<ScriptableCondition> conditions = new List<ScriptableCondition>();
        private ScriptableConditionOperator op = ScriptableConditionOperator.And;

        public void Add( ScriptableCondition condition )
        {
            this.conditions.Add( condition );
        }

        public void Remove( ScriptableCondition condition )
        {
            this.conditions.Remove( condition );
        }

        /// <summary>
        /// The replacement takes the old condition's place in the list.
        /// </summary>
        public void Replace( ScriptableCondition old, ScriptableCondition replacement )
        {
            int index = this.conditions.IndexOf( old );
            if ( index >= 0 )
            {
                this.conditions[index] = replacement;
            }
        }

        /// <summary>
        /// Removes the conditions; the operator stays.
        /// </summary>
        public void Clear()
        {
            this.conditions.Clear();
        }

        public bool IsEmpty()
        {
            return this.conditions.Count == 0;
        }

        public int GetCount()
        {
            return this.conditions.Count;
        }

        /// <summary>
        /// Null outside the list.
        /// </summary>
        public ScriptableCondition GetCondition( int index )
        {
            if ( index < 0 || index >= this.conditions.Count )
            {
                return null;
            }
            return this.conditions[index];
        }

        public ScriptableConditionOperator GetOperator()
        {
            return this.op;
        }

        public void SetOperator( ScriptableConditionOperator newOperator )
        {
            this.op = newOperator;
        }

        public void Read( GameReader reader )
        {
            this.op = (ScriptableConditionOperator)reader.ReadInt32();
            int count = reader.ReadInt32();
            this.conditions.Clear();
            for ( int i = 0; i < count; ++i )
            {
                ScriptableCondition condition = ScriptableCondition.Create( (ScriptableCondition.Type)reader.ReadInt32() );
                condition.Read( reader );
                this.conditions.Add( condition );
            }
        }

        public void Write( GameWriter writer )
        {
            writer.WriteInt32( (int)this.op );
            writer.WriteInt32( this.conditions.Count );
            for ( int i = 0; i < this.conditions.Count; ++i )
            {
                writer.WriteInt32( (int)this.conditions[i].GetConditionType() );
                this.conditions[i].Write( writer );
            }
        }

        /// <summary>
        /// The conditions' descriptions with " AND " or " OR " between them, or, when lines is
        /// true, one a line with the operator's word starting each line after the first. "" when
        /// there are none.
        /// </summary>
        public string GetDescription( Language language, string workingDir, string modName, bool lines )
        {
            string separator = this.op == ScriptableConditionOperator.And ? "AND " : "OR ";
            separator = ( lines ? "\n" : " " ) + separator;
            StringBuilder result = new StringBuilder();
            for ( int i = 0; i < this.conditions.Count; ++i )
            {
                if ( i > 0 )
                {
                    result.Append( separator );
                }
                result.Append( this.conditions[i].GetDescription() );
            }
            return result.ToString();
        }
    }
}

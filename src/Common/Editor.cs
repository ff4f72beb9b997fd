using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ConversationEditor;

namespace Common
{
    /// <summary>
    /// The Tag of an inline editor's ComboBox. obj is the item or collection the combo was made
    /// for, and selectedIndex the entry selected when it opened, so formMain can tell a new choice
    /// from none.
    /// </summary>
    public class InlineEditorData
    {
        public object obj;
        public int selectedIndex;
    }

    /// <summary>
    /// The editors for conditions and actions: the combos formMain places over a cell of the tree,
    /// and the dialogs that edit one item's values.
    /// </summary>
    public static class Editor
    {
        /// <summary>
        /// Entry 0 is "(none)", then every ScriptableCondition.Type name. The current condition's
        /// type is selected, or "(none)" when current is null, so any type picked counts as a
        /// change.
        /// </summary>
        public static Control GetInlineConditionEditor( Language language, string workingDir, string modName, ScriptableCondition current, Rectangle bounds, Color backColor )
        {
            int selected = 0;
            if ( current != null )
            {
                selected = (int)current.GetConditionType() + 1;
            }
            return Editor.CreateCombo( Editor.GetTypeEntries( typeof( ScriptableCondition.Type ) ), current, selected, bounds, backColor );
        }

        /// <summary>
        /// With add, the same entries as GetInlineConditionEditor without a current condition, so a
        /// pick adds one. Otherwise the conditions' descriptions in collection order with nothing
        /// selected; obj is the collection and the combo's SelectedIndex the picked position.
        /// </summary>
        public static Control GetInlineConditionCollectionEditor( Language language, string workingDir, string modName, ScriptableConditionCollection collection, Rectangle bounds, Color backColor, bool add )
        {
            if ( add )
            {
                return Editor.GetInlineConditionEditor( language, workingDir, modName, null, bounds, backColor );
            }
            string[] entries = new string[collection.GetCount()];
            for ( int i = 0; i < entries.Length; ++i )
            {
                entries[i] = collection.GetCondition( i ).GetDescription();
            }
            return Editor.CreateCombo( entries, collection, -1, bounds, backColor );
        }

        /// <summary>
        /// As GetInlineConditionEditor, with the ScriptableAction.Type names.
        /// </summary>
        public static Control GetInlineActionEditor( Language language, string workingDir, string modName, ScriptableAction current, Rectangle bounds, Color backColor )
        {
            int selected = 0;
            if ( current != null )
            {
                selected = (int)current.GetActionType() + 1;
            }
            return Editor.CreateCombo( Editor.GetTypeEntries( typeof( ScriptableAction.Type ) ), current, selected, bounds, backColor );
        }

        /// <summary>
        /// As GetInlineConditionCollectionEditor, for actions.
        /// </summary>
        public static Control GetInlineActionCollectionEditor( Language language, string workingDir, string modName, ScriptableActionCollection collection, Rectangle bounds, Color backColor, bool add )
        {
            if ( add )
            {
                return Editor.GetInlineActionEditor( language, workingDir, modName, null, bounds, backColor );
            }
            string[] entries = new string[collection.GetCount()];
            for ( int i = 0; i < entries.Length; ++i )
            {
                entries[i] = collection.GetAction( i ).GetDescription();
            }
            return Editor.CreateCombo( entries, collection, -1, bounds, backColor );
        }

        /// <summary>
        /// Opens the dialog for the condition's type and changes the condition only on OK.
        /// functionNames are offered for a Lua script condition.
        /// </summary>
        public static bool SpawnConditionEditor( ScriptableCondition condition, string resourcePath, string modName, Language language, string[] functionNames )
        {
            if ( condition is ScriptableCondition_LuaScript )
            {
                ScriptableCondition_LuaScript script = (ScriptableCondition_LuaScript)condition;
                string function = script.GetFunction();
                if ( Editor.EditFunction( "Lua Script Condition", ref function, functionNames ) )
                {
                    script.SetFunction( function );
                    return true;
                }
                return false;
            }
            ScriptableCondition_QuestTask quest = (ScriptableCondition_QuestTask)condition;
            string path = quest.GetQuest();
            int task = quest.GetTask();
            if ( Editor.EditQuestTask( "Quest Task Condition", resourcePath, modName, ref path, ref task ) )
            {
                quest.SetQuest( path );
                quest.SetTask( task );
                return true;
            }
            return false;
        }

        /// <summary>
        /// As SpawnConditionEditor, for actions.
        /// </summary>
        public static bool SpawnActionEditor( ScriptableAction action, string resourcePath, string modName, Language language, string[] functionNames )
        {
            if ( action is ScriptableAction_LuaScript )
            {
                ScriptableAction_LuaScript script = (ScriptableAction_LuaScript)action;
                string function = script.GetFunction();
                if ( Editor.EditFunction( "Lua Script Action", ref function, functionNames ) )
                {
                    script.SetFunction( function );
                    return true;
                }
                return false;
            }
            ScriptableAction_QuestTask quest = (ScriptableAction_QuestTask)action;
            string path = quest.GetQuest();
            int task = quest.GetTask();
            if ( Editor.EditQuestTask( "Quest Task Action (task 0 gives the quest)", resourcePath, modName, ref path, ref task ) )
            {
                quest.SetQuest( path );
                quest.SetTask( task );
                return true;
            }
            return false;
        }

        /// <summary>
        /// "(none)" followed by the enum's names, in value order.
        /// </summary>
        private static string[] GetTypeEntries( System.Type type )
        {
            string[] names = Enum.GetNames( type );
            string[] entries = new string[names.Length + 1];
            entries[0] = "(none)";
            names.CopyTo( entries, 1 );
            return entries;
        }

        private static ComboBox CreateCombo( string[] entries, object obj, int selectedIndex, Rectangle bounds, Color backColor )
        {
            ComboBox combo = new ComboBox();
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.Bounds = bounds;
            combo.BackColor = backColor;
            combo.Items.AddRange( entries );
            combo.SelectedIndex = selectedIndex;

            InlineEditorData data = new InlineEditorData();
            data.obj = obj;
            data.selectedIndex = selectedIndex;
            combo.Tag = data;
            return combo;
        }

        /// <summary>
        /// The function's name, picked from functionNames or typed.
        /// </summary>
        private static bool EditFunction( string title, ref string function, string[] functionNames )
        {
            ComboBox combo = new ComboBox();
            combo.DropDownStyle = ComboBoxStyle.DropDown;
            combo.Items.AddRange( functionNames );
            combo.Text = function;

            Form form = Editor.CreateDialog( title );
            Editor.AddRow( form, 0, "Function:", combo, 250 );
            if ( Editor.ShowDialog( form, 1, combo ) )
            {
                function = combo.Text;
                return true;
            }
            return false;
        }

        /// <summary>
        /// The quest, picked with FormResourcePicker, and a task below the quest's number of tasks.
        /// </summary>
        private static bool EditQuestTask( string title, string resourcePath, string modName, ref string quest, ref int task )
        {
            TextBox box = new TextBox();
            box.ReadOnly = true;
            box.Text = quest;

            NumericUpDown number = new NumericUpDown();
            number.Maximum = Math.Max( task, Editor.GetLastTask( resourcePath, modName, quest ) );
            number.Value = Math.Min( task, number.Maximum );

            Button browse = new Button();
            browse.Text = "...";
            browse.Bounds = new Rectangle( 306, 11, 24, 22 );
            browse.Click += delegate ( object sender, EventArgs e )
            {
                FormResourcePicker picker = new FormResourcePicker( resourcePath, modName, "*.qst", true );
                picker.SetTitle( "Select Quest..." );
                picker.SetAutoExpand();
                picker.SetSelected( box.Text );
                if ( picker.ShowDialog() == DialogResult.OK )
                {
                    box.Text = picker.GetResourcePath();
                    number.Maximum = Editor.GetLastTask( resourcePath, modName, box.Text );
                }
            };

            Form form = Editor.CreateDialog( title );
            Editor.AddRow( form, 0, "Quest:", box, 220 );
            form.Controls.Add( browse );
            Editor.AddRow( form, 1, "Task:", number, 80 );
            if ( Editor.ShowDialog( form, 2, box ) )
            {
                quest = box.Text;
                task = (int)number.Value;
                return true;
            }
            return false;
        }

        /// <summary>
        /// One below the quest's number of tasks, 0 when it has none or cannot be read. The quest
        /// is looked for in the mod's folder first, then in the build directory.
        /// </summary>
        private static int GetLastTask( string resourcePath, string modName, string quest )
        {
            string relative = quest.Replace( '/', Path.DirectorySeparatorChar );
            string path = Path.Combine( resourcePath, relative );
            if ( modName != "" )
            {
                string modPath = Path.Combine( resourcePath, "mods", modName, relative );
                if ( File.Exists( modPath ) )
                {
                    path = modPath;
                }
            }
            return Math.Max( 0, new QuestInfo( path ).GetNumTasks() - 1 );
        }

        private static Form CreateDialog( string title )
        {
            Form form = new Form();
            form.Text = title;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterParent;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.ShowInTaskbar = false;
            return form;
        }

        /// <summary>
        /// Puts OK and Cancel below the given number of rows, after the rows in tab order, and
        /// shows the dialog. OK is enabled only while required has text. True on OK.
        /// </summary>
        private static bool ShowDialog( Form form, int rows, Control required )
        {
            int top = 20 + rows * 28;
            form.ClientSize = new Size( 342, top + 35 );

            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.Bounds = new Rectangle( 174, top, 75, 23 );
            ok.Enabled = required.Text != "";
            required.TextChanged += delegate ( object sender, EventArgs e )
            {
                ok.Enabled = required.Text != "";
            };
            form.Controls.Add( ok );
            form.AcceptButton = ok;

            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Bounds = new Rectangle( 255, top, 75, 23 );
            form.Controls.Add( cancel );
            form.CancelButton = cancel;

            return form.ShowDialog() == DialogResult.OK;
        }

        private static void AddRow( Form form, int row, string text, Control control, int width )
        {
            Label label = new Label();
            label.Text = text;
            label.Bounds = new Rectangle( 12, 15 + row * 28, 62, 20 );
            form.Controls.Add( label );

            control.Bounds = new Rectangle( 80, 12 + row * 28, width, control.Height );
            form.Controls.Add( control );
        }
    }
}

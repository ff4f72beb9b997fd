/*
 * Main editor window logic. It shows a conversation as a tree of steps in a TreeListView, with a
 * text box for the selected step's text in the current language, and offers commands to add,
 * retype, move, delete, cut, paste and link steps. Every tree edit first captures an UndoState
 * into undoList, then changes the step, refreshes the affected rows and calls SetChanged, which
 * updates the undo buttons, the App's changed flag and Save. UpdateSelected, UpdateOpen and
 * UpdateCutCopyPaste work out which commands are enabled from the selection, the focus and the
 * clipboard, and are called after most actions. The open conversation, its path and the current
 * language live in App and are shared by all handlers. Settings, layout, recent files and the
 * custom dictionary are read on Load and written on FormClosed.
 */
using Common;
using System;
using System.Diagnostics;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Utility;
using System.Linq;

namespace ConversationEditor
{
    public partial class formMain : Form
    {
        /// <summary>
        /// Address handed to the system by the Online Help handler.
        /// </summary>
        private const string helpUrl = "http://www.help.example/tooldocs/new";

        /// <summary>
        /// Shared bold font that treeQuest_FormatCell applies to the root Node row. It is created
        /// once from the default font, so it is not rebuilt for every cell.
        /// </summary>
        private static Font fontBold = new Font(DefaultFont, FontStyle.Bold);

        /// <summary>
        /// Recent-files list kept in the user's documents folder beside the other editor files. It
        /// is read in FormMain_Load and written in FormMain_FormClosed.
        /// </summary>
        private static string historyPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/my games/grim dawn/conversationeditor.history";
        /// <summary>
        /// INI file holding the window size, column widths, options, colors, resource path and
        /// chosen mod. FormMain_Load reads it and FormMain_FormClosed writes it back.
        /// </summary>
        private static string configPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/my games/grim dawn/conversationeditor.config";
        /// <summary>
        /// Custom spelling dictionary. It is read on load with any error ignored, and written on
        /// close.
        /// </summary>
        private static string dictionaryPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/my games/grim dawn/conversationeditor.dictionary";
        /// <summary>
        /// Backs the Open Recent submenu. AddToHistory adds a path and rebuilds the submenu, and
        /// OpenHistoryFile removes a path when the user chooses to drop one that failed to open.
        /// </summary>
        private History history = new History(10);

        /// <summary>
        /// The live step last copied from the tree, not the clipboard copy of it. Paste uses it to
        /// retarget pasted links and Paste As Link points new links at it. It is cleared by Cut and
        /// when its step is deleted, so no link can be made to a removed step.
        /// </summary>
        private ConversationStep lastCopied = null;

        /// <summary>
        /// Undo and redo states for tree edits only. Edits in the text box use the box's own undo
        /// instead.
        /// </summary>
        private UndoList<UndoState> undoList = new UndoList<UndoState>();

        /// <summary>
        /// Build directory root passed to the script viewer, the resource pickers and the condition
        /// and action editors. It starts empty and is filled from the config, then tools.ini or the
        /// folder dialog in formMain_Shown, or by Tools &gt; Set Build Directory.
        /// </summary>
        private string resourcePath = "";
        /// <summary>
        /// Colors for step types, conditions, actions and warnings. The renderers created in
        /// FormMain_Load share this instance, so a change shows on the next tree refresh.
        /// </summary>
        private ColorManager colorManager = new ColorManager();

        /// <summary>
        /// Created in FormMain_Load before tbMod gets a selection, because
        /// tbMod_SelectedIndexChanged reads it.
        /// </summary>
        private ScriptViewer scriptViewer;
        /// <summary>
        /// Decides what the next inline condition or action edit does. Change is the default. The
        /// Edit and Remove context items set Edit or Remove just before starting a sub-item edit,
        /// and treeQuest_CellEditFinishing resets it to Change.
        /// </summary>
        private EditMode editMode = EditMode.Change;

        /// <summary>
        /// Current mod folder name, set by tbMod_SelectedIndexChanged and empty for tbMod's first
        /// entry. It is passed to every resource, script, condition and action lookup.
        /// </summary>
        private string modName = "";

        /// <summary>
        /// Its IsEnabled result in the constructor decides whether the Check Spelling option can be
        /// used at all.
        /// </summary>
        private SpellChecker spellChecker = new SpellChecker();

        /// <summary>
        /// Lua function names for the current mod. They are offered to LuaScript condition and
        /// action editors and listed in the script viewer combo, and are refilled whenever tbMod
        /// changes.
        /// </summary>
        private string[] functionNames;

        /// <summary>
        /// suspendEditorUpdates is set while ApplyText runs, so UpdateSelected and UpdateEditor
        /// leave the text box alone. editorKeyPressed is set on KeyDown (and see
        /// boxText_TextChanged), so the next TextChanged counts as typing.
        /// </summary>
        private bool suspendEditorUpdates;
        private bool editorKeyPressed;

        /// <summary>
        /// InitializeComponent must run first because it creates the menu item disabled here. With
        /// no usable spell checker the option stays disabled, and FormMain_Load then leaves its
        /// designed Checked state instead of reading the saved one.
        /// </summary>
        public formMain()
        {
            InitializeComponent();

            if (!spellChecker.IsEnabled())
            {
                miOptionsCheckSpelling.Enabled = false;
            }
        }

        /// <summary>
        /// Cancel keeps the editor open. Yes saves first, through Save As when the conversation has
        /// no path yet, and No exits without saving.
        /// </summary>
        private void miFileExit_Click(object sender, EventArgs e)
        {
            // Only asks when App reports unsaved changes. Close below raises FormClosed, which
            // writes the settings and dictionary whichever answer led here.
            if (!App.IsSaved())
            {
                DialogResult r = MessageBox.Show("Conversation has unsaved changes. Save now?", "Confirm", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (r == DialogResult.Cancel)
                    return;

                if (r == DialogResult.Yes)
                    miFileSave_Click(sender, e);
            }
            Close();
        }

        /// <summary>
        /// Mono here finds the system's URL handler for a bare address but does not run it, so on
        /// Unix the handler is started by name.
        /// </summary>
        private void miHelpOnlineHelp_Click(object sender, EventArgs e)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                Process.Start("xdg-open", helpUrl);
            else
                Process.Start(helpUrl);
        }

        /// <summary>
        /// ImageGetter for the text column. It returns an index into imageList, whose designer keys
        /// run 0 system-users, 1 speech, 2 continue, 3 accept, 4 decline, 5 end, 6 generic, 7 link.
        /// Random shares the speech icon, and any other type returns -1, which matches no image in
        /// the list.
        /// </summary>
        public object StepImageGetter(object x)
        {
            switch (((ConversationStep)x).GetStepType())
            {
                case ConversationStep.Type.Node:
                    return 0;

                case ConversationStep.Type.Speech:
                case ConversationStep.Type.Random:
                    return 1;

                case ConversationStep.Type.Continue:
                    return 2;

                case ConversationStep.Type.Accept:
                    return 3;

                case ConversationStep.Type.Decline:
                    return 4;

                case ConversationStep.Type.End:
                    return 5;

                case ConversationStep.Type.Generic:
                    return 6;

                case ConversationStep.Type.Link:
                    return 7;

                default:
                    return -1;
            }
        }

        /// <summary>
        /// Adds the path and rebuilds the submenu so the new entry shows at once.
        /// </summary>
        private void AddToHistory(string path)
        {
            history.Add(path);
            UpdateHistory();
        }

        /// <summary>
        /// Click handler for each Open Recent entry, whose Text is the file path. A successful open
        /// clears the undo history, shows the root as the only top-level object with everything
        /// expanded, and records the path again. A failed open offers to drop the path from the
        /// list.
        /// </summary>
        private void OpenHistoryFile(object sender, EventArgs e)
        {
            // Guards the cast in case the handler is raised by something other than a menu item.
            if (sender is ToolStripItem)
            {
                ToolStripItem item = (ToolStripItem)sender;
                // Cancel in the unsaved-changes prompt stops here. Yes and No both go on to open
                // the file.
                if (PromptUnsaved())
                {
                    if (App.Open(item.Text))
                    {
                        // Undo states point at steps of the previous conversation, so they are
                        // dropped before the new tree is shown.
                        undoList.Clear();
                        UpdateOpen();

                        List<ConversationStep> l = new List<ConversationStep>();
                        l.Add(App.GetConversation().GetRoot());
                        // The tree gets a one-element list holding the root. CanExpandGetter and
                        // ChildrenGetter from FormMain_Load supply every deeper level.
                        treeConversation.Objects = l;
                        treeConversation.ExpandAll();
                        // Recorded only after a successful open, so a broken path is never added
                        // from here.
                        AddToHistory(item.Text);
                    }
                    else
                    {
                        if (MessageBox.Show("The selected file could not be opened. Do you want to remove it from the recent files list?", "Error", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                        {
                            history.Remove(item.Text);
                            UpdateHistory();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// SetupDropdownMenu fills the Open Recent submenu from history and wires each entry to
        /// OpenHistoryFile.
        /// </summary>
        private void UpdateHistory()
        {
            history.SetupDropdownMenu(miFileOpenRecent, OpenHistoryFile);
        }

        /// <summary>
        /// Wires the tree's delegates and renderers, then restores settings from the config file.
        /// Each read falls back to the current value, so a missing file or key keeps the designer
        /// defaults. Order matters: scriptViewer must exist before tbMod gets a SelectedIndex,
        /// since that raises tbMod_SelectedIndexChanged, which reads it.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            // A row shows an expander only when its step type allows substeps and it has at least
            // one. Empty containers show none.
            treeConversation.CanExpandGetter = delegate (object x)
            {
                ConversationStep s = (ConversationStep)x;
                return s.CanHaveSubSteps() && s.GetNumSteps() > 0;
            };

            // Children come straight from the step's own list, so any refresh reflects the current
            // model.
            treeConversation.ChildrenGetter = delegate (object x)
            {
                return ((ConversationStep)x).GetSteps();
            };
            // Condition and action cells are built from the current language, resource path and
            // mod, so they follow any change to those once the list is rebuilt. Rows that are not
            // steps show an empty cell.
            columnAction.AspectGetter = delegate (object x)
            {
                if (!(x is ConversationStep))
                    return "";

                return ((ConversationStep)x).Action(App.GetLanguage(), resourcePath, modName);
            };
            columnCondition.AspectGetter = delegate (object x)
            {
                if (!(x is ConversationStep))
                    return "";

                return ((ConversationStep)x).Condition(App.GetLanguage(), resourcePath, modName);
            };
            // The text column gets icons from StepImageGetter and a renderer tied to colorManager.
            // The condition and action columns each use their own managed color.
            columnText.ImageGetter = StepImageGetter;
            columnText.Renderer = new UberRenderer(colorManager);
            columnCondition.Renderer = new ParamRenderer(colorManager, ManagedColor.Condition);
            columnAction.Renderer = new ParamRenderer(colorManager, ManagedColor.Action);

            // Each Read, ReadInt or ReadBool below returns its last argument when the key is
            // absent.
            IniFile file = new IniFile(configPath);

            resourcePath = file.Read("Paths", "Resources", "");

            this.Width = file.ReadInt("Window", "Width", this.Width);
            this.Height = file.ReadInt("Window", "Height", this.Height);
            miViewShowAllWarnings.Checked = file.ReadBool("Options", "ShowAllWarnings", false);

            columnText.Width = file.ReadInt("Window", "TextColumnWidth", columnText.Width);
            columnCondition.Width = file.ReadInt("Window", "ConditionColumnWidth", columnCondition.Width);
            columnAction.Width = file.ReadInt("Window", "ActionColumnWidth", columnAction.Width);

            splitContainer1.SplitterDistance = file.ReadInt("Window", "ConversationTreeHeight", splitContainer1.SplitterDistance);

            // The saved spell-check choice is only applied when the checker is usable. Otherwise
            // the disabled item keeps its designer state.
            if (miOptionsCheckSpelling.Enabled)
                miOptionsCheckSpelling.Checked = file.ReadBool("Options", "SpellCheck", true);

            miViewHints.Checked = file.ReadBool("Options", "Hints", true);
            // UpdateHints makes the tooltip active or not to match the restored Hints check.
            UpdateHints();

            colorManager.Read(file);
            history.Read(historyPath);
            UpdateHistory();

            // The viewer gets the resource path as read from the config. A path chosen later in
            // formMain_Shown or through Tools does not rebuild it.
            scriptViewer = new ScriptViewer(resourcePath, @"scripts\main.lua");

            string preferredMod = file.Read("Options", "Mod", "");

            // If a saved mod yields no function names, the base game's names are used and
            // preferredMod is cleared, so no tbMod entry is selected for that mod below.
            List<string> names = scriptViewer.GetFunctionNames(preferredMod);

            if (names.Count == 0 && preferredMod != "")
            {
                preferredMod = "";
                names = scriptViewer.GetFunctionNames(preferredMod);
            }

            // functionNames and the combo are filled here, and filled again by
            // tbMod_SelectedIndexChanged when tbMod's selection is set below.
            functionNames = names.ToArray();

            comboScriptFunction.Items.AddRange(functionNames);

            // The fixed first entry stands for the base game, and tbMod_SelectedIndexChanged maps
            // it to an empty modName. Setting SelectedIndex raises that handler at once.
            tbMod.Items.Add("Grim Dawn");
            tbMod.SelectedIndex = 0;

            // Every subfolder of the mods folder under the resource path becomes an entry, and the
            // one named like the saved mod is selected, which raises the handler again with its
            // name. Example: subfolders A and B with saved mod B give entries base, A and B, and
            // select index 2.
            DirectoryInfo modsRoot = new DirectoryInfo(Path.Combine(resourcePath, "mods"));
            if (modsRoot.Exists)
            {
                foreach (DirectoryInfo d in modsRoot.GetDirectories())
                {
                    tbMod.Items.Add(d.Name);
                    if (d.Name == preferredMod)
                    {
                        tbMod.SelectedIndex = tbMod.Items.Count - 1;
                    }
                }
            }

            // A dictionary that cannot be read is ignored, so a missing or unreadable file does
            // not stop the form loading.
            try
            {
                spellChecker.Read(dictionaryPath);
            }
            catch (Exception ex)
            {
            }

            // Centers the form again after the saved width and height have been applied.
            CenterToScreen();
        }

        /// <summary>
        /// Sets the text column's look by step type: the root Node is bold and the other types get
        /// their managed fore color. Random steps, and cells in the other columns, match no branch
        /// and keep the defaults.
        /// </summary>
        private void treeQuest_FormatCell(object sender, FormatCellEventArgs e)
        {
            ConversationStep step = (ConversationStep)e.Model;

            if (e.ColumnIndex == 0)
            {
                if (step.GetStepType() == ConversationStep.Type.Node)
                {
                    e.Item.Font = fontBold;
                    return;
                }
                if (step.GetStepType() == ConversationStep.Type.Speech)
                {
                    e.Item.ForeColor = colorManager.GetColor(ManagedColor.Speech);
                    return;
                }
                if (step.GetStepType() == ConversationStep.Type.Continue)
                {
                    e.Item.ForeColor = colorManager.GetColor(ManagedColor.Continue);
                    return;
                }
                if (step.GetStepType() == ConversationStep.Type.End)
                {
                    e.Item.ForeColor = colorManager.GetColor(ManagedColor.End);
                    return;
                }
                if (step.GetStepType() == ConversationStep.Type.Accept)
                {
                    e.Item.ForeColor = colorManager.GetColor(ManagedColor.Accept);
                    return;
                }
                if (step.GetStepType() == ConversationStep.Type.Decline)
                {
                    e.Item.ForeColor = colorManager.GetColor(ManagedColor.Decline);
                    return;
                }
                if (step.GetStepType() == ConversationStep.Type.Link)
                {
                    e.Item.ForeColor = colorManager.GetColor(ManagedColor.Link);
                    return;
                }
                if (step.GetStepType() == ConversationStep.Type.Generic)
                {
                    e.Item.ForeColor = colorManager.GetColor(ManagedColor.Generic);
                    return;
                }
            }
        }

        /// <summary>
        /// Each selection change reloads the text box and the command states, then redraws so the
        /// row formatting matches.
        /// </summary>
        private void treeQuest_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateSelected();
            treeConversation.Refresh();
        }

        /// <summary>
        /// Writes the text box into the selected step for the current language. It then refreshes
        /// the row through its parent, the status line and the Save state. It is called only from
        /// boxText_TextChanged, with suspendEditorUpdates set. No undo state is pushed, because
        /// text edits are undone by the box's own undo.
        /// </summary>
        private void ApplyText()
        {
            ConversationStep step = (ConversationStep)treeConversation.SelectedObject;
            if (step != null)
            {
                step.SetText(App.GetLanguage(), boxText.Text);
                RefreshStep(step);
                UpdateStatus();
                SetChanged();
            }
        }

        /// <summary>
        /// Picks which context menu the right-click opens, by column. The text column gets the step
        /// commands, and the condition or action column gets its menu only when that cell has
        /// entries. Anything else gets no menu.
        /// </summary>
        private void treeQuest_CellRightClick(object sender, CellRightClickEventArgs e)
        {
            ConversationStep step = (ConversationStep)e.Model;

            if (e.ColumnIndex == 0)
            {
                treeConversation.ContextMenuStrip = menuStep;
            }
            else if (e.ColumnIndex == 1)
            {
                if (step.GetConditions().IsEmpty())
                {
                    treeConversation.ContextMenuStrip = null;
                }
                else
                {
                    treeConversation.ContextMenuStrip = menuCondition;
                }
            }
            else if (e.ColumnIndex == 2)
            {
                if (step.GetActions().IsEmpty())
                {
                    treeConversation.ContextMenuStrip = null;
                }
                else
                {
                    treeConversation.ContextMenuStrip = menuAction;
                }
            }
            else
            {
                treeConversation.ContextMenuStrip = null;
            }
        }

        /// <summary>
        /// Generic retype from the context menu. The root Node is excluded, and the undo snapshot
        /// is taken before the type changes. Unlike the Accept, Decline and End retypes it asks for
        /// no confirmation.
        /// </summary>
        private void cmiStepChangeTypeGeneric_Click(object sender, EventArgs e)
        {
            ConversationStep step = (ConversationStep)treeConversation.SelectedObject;
            if (step != null && step.GetStepType() != ConversationStep.Type.Node)
            {
                CaptureUndoState(UndoState.Type.Change, step);
                step.SetStepType(ConversationStep.Type.Generic);
                RefreshStep(step);
                SetChanged();
            }
        }

        /// <summary>
        /// Generic steps have no editable text; the box is cleared and disabled for them and when
        /// nothing is selected. The box's own undo goes back no further than the loaded text.
        /// </summary>
        private void UpdateEditor()
        {
            // Set while ApplyText writes the box back, so the resulting refresh does not overwrite
            // the text being typed.
            if (suspendEditorUpdates)
                return;

            ConversationStep step = (ConversationStep)treeConversation.SelectedObject;

            if (step != null && step.GetStepType() != ConversationStep.Type.Generic)
            {
                // This assignment raises TextChanged, which writes the text back to the step only
                // when editorKeyPressed is set.
                boxText.Text = step.GetTag(App.GetLanguage());
                boxText.ClearUndo();
                boxText.Enabled = true;
            }
            else
            {
                boxText.Text = "";
                boxText.Enabled = false;
            }
        }

        /// <summary>
        /// Recomputes the enabled and checked state of every step command from the selected step.
        /// Each type branch sets the check marks in both the context menu and the Conversation
        /// menu, so exactly one type is checked in each.
        /// </summary>
        private void UpdateSelected()
        {
            if (suspendEditorUpdates)
                return;

            UpdateEditor();
            UpdateCutCopyPaste();
            UpdateUndo();

            // Voiceover commands are switched off first and turned back on only in the Speech
            // branch, so they stay off for every other selection.
            cmiStepSetVoiceover.Enabled = false;
            cmiStepClearVoiceover.Enabled = false;
            miConversationSetVoiceover.Enabled = false;

            ConversationStep step = (ConversationStep)treeConversation.SelectedObject;
            if (step != null)
            {
                ConversationStep.Type type = step.GetStepType();

                // Node and Link steps match none of these branches and leave the type check marks
                // as they were. Whether Change Type is offered at all is decided by CanChangeType
                // below.
                if (type == ConversationStep.Type.Accept)
                {
                    cmiStepChangeTypeAccept.Checked = true;
                    cmiStepChangeTypeContinue.Checked = false;
                    cmiStepChangeTypeDecline.Checked = false;
                    cmiStepChangeTypeEndConversation.Checked = false;
                    cmiStepChangeTypeGeneric.Checked = false;
                    cmiStepChangeTypeSpeech.Checked = false;
                    cmiStepChangeTypeRandom.Checked = false;

                    miConversationChangeTypeAccept.Checked = true;
                    miConversationChangeTypeContinue.Checked = false;
                    miConversationChangeTypeDecline.Checked = false;
                    miConversationChangeTypeEndConversation.Checked = false;
                    miConversationChangeTypeGeneric.Checked = false;
                    miConversationChangeTypeSpeech.Checked = false;
                    miConversationChangeTypeRandom.Checked = false;
                }
                else if (type == ConversationStep.Type.Continue)
                {
                    cmiStepChangeTypeAccept.Checked = false;
                    cmiStepChangeTypeContinue.Checked = true;
                    cmiStepChangeTypeDecline.Checked = false;
                    cmiStepChangeTypeEndConversation.Checked = false;
                    cmiStepChangeTypeGeneric.Checked = false;
                    cmiStepChangeTypeSpeech.Checked = false;
                    cmiStepChangeTypeRandom.Checked = false;

                    miConversationChangeTypeAccept.Checked = false;
                    miConversationChangeTypeContinue.Checked = true;
                    miConversationChangeTypeDecline.Checked = false;
                    miConversationChangeTypeEndConversation.Checked = false;
                    miConversationChangeTypeGeneric.Checked = false;
                    miConversationChangeTypeSpeech.Checked = false;
                    miConversationChangeTypeRandom.Checked = false;
                }
                else if (type == ConversationStep.Type.Decline)
                {
                    cmiStepChangeTypeAccept.Checked = false;
                    cmiStepChangeTypeContinue.Checked = false;
                    cmiStepChangeTypeDecline.Checked = true;
                    cmiStepChangeTypeEndConversation.Checked = false;
                    cmiStepChangeTypeGeneric.Checked = false;
                    cmiStepChangeTypeSpeech.Checked = false;
                    cmiStepChangeTypeRandom.Checked = false;

                    miConversationChangeTypeAccept.Checked = false;
                    miConversationChangeTypeContinue.Checked = false;
                    miConversationChangeTypeDecline.Checked = true;
                    miConversationChangeTypeEndConversation.Checked = false;
                    miConversationChangeTypeGeneric.Checked = false;
                    miConversationChangeTypeSpeech.Checked = false;
                    miConversationChangeTypeRandom.Checked = false;
                }
                else if (type == ConversationStep.Type.End)
                {
                    cmiStepChangeTypeAccept.Checked = false;
                    cmiStepChangeTypeContinue.Checked = false;
                    cmiStepChangeTypeDecline.Checked = false;
                    cmiStepChangeTypeEndConversation.Checked = true;
                    cmiStepChangeTypeGeneric.Checked = false;
                    cmiStepChangeTypeSpeech.Checked = false;
                    cmiStepChangeTypeRandom.Checked = false;

                    miConversationChangeTypeAccept.Checked = false;
                    miConversationChangeTypeContinue.Checked = false;
                    miConversationChangeTypeDecline.Checked = false;
                    miConversationChangeTypeEndConversation.Checked = true;
                    miConversationChangeTypeGeneric.Checked = false;
                    miConversationChangeTypeSpeech.Checked = false;
                    miConversationChangeTypeRandom.Checked = false;
                }
                else if (type == ConversationStep.Type.Generic)
                {
                    cmiStepChangeTypeAccept.Checked = false;
                    cmiStepChangeTypeContinue.Checked = false;
                    cmiStepChangeTypeDecline.Checked = false;
                    cmiStepChangeTypeEndConversation.Checked = false;
                    cmiStepChangeTypeGeneric.Checked = true;
                    cmiStepChangeTypeSpeech.Checked = false;
                    cmiStepChangeTypeRandom.Checked = false;

                    miConversationChangeTypeAccept.Checked = false;
                    miConversationChangeTypeContinue.Checked = false;
                    miConversationChangeTypeDecline.Checked = false;
                    miConversationChangeTypeEndConversation.Checked = false;
                    miConversationChangeTypeGeneric.Checked = true;
                    miConversationChangeTypeSpeech.Checked = false;
                    miConversationChangeTypeRandom.Checked = false;
                }
                else if (type == ConversationStep.Type.Speech)
                {
                    cmiStepChangeTypeAccept.Checked = false;
                    cmiStepChangeTypeContinue.Checked = false;
                    cmiStepChangeTypeDecline.Checked = false;
                    cmiStepChangeTypeEndConversation.Checked = false;
                    cmiStepChangeTypeGeneric.Checked = false;
                    cmiStepChangeTypeSpeech.Checked = true;
                    cmiStepChangeTypeRandom.Checked = false;

                    miConversationChangeTypeAccept.Checked = false;
                    miConversationChangeTypeContinue.Checked = false;
                    miConversationChangeTypeDecline.Checked = false;
                    miConversationChangeTypeEndConversation.Checked = false;
                    miConversationChangeTypeGeneric.Checked = false;
                    miConversationChangeTypeSpeech.Checked = true;
                    miConversationChangeTypeRandom.Checked = false;

                    cmiStepSetVoiceover.Enabled = true;
                    cmiStepClearVoiceover.Enabled = true;
                    miConversationSetVoiceover.Enabled = true;
                }
                else if (type == ConversationStep.Type.Random)
                {
                    cmiStepChangeTypeAccept.Checked = false;
                    cmiStepChangeTypeContinue.Checked = false;
                    cmiStepChangeTypeDecline.Checked = false;
                    cmiStepChangeTypeEndConversation.Checked = false;
                    cmiStepChangeTypeGeneric.Checked = false;
                    cmiStepChangeTypeSpeech.Checked = false;
                    cmiStepChangeTypeRandom.Checked = true;

                    miConversationChangeTypeAccept.Checked = false;
                    miConversationChangeTypeContinue.Checked = false;
                    miConversationChangeTypeDecline.Checked = false;
                    miConversationChangeTypeEndConversation.Checked = false;
                    miConversationChangeTypeGeneric.Checked = false;
                    miConversationChangeTypeSpeech.Checked = false;
                    miConversationChangeTypeRandom.Checked = true;
                }

                // The Change Type submenu in both menus follows CanChangeType, whatever the step's
                // type.
                if (step.CanChangeType())
                {
                    miConversationChangeType.Enabled = true;
                    cmiStepChangeType.Enabled = true;
                }
                else
                {
                    miConversationChangeType.Enabled = false;
                    cmiStepChangeType.Enabled = false;
                }

                // The three flag items mirror the step's bits, so Change Flags shows the current
                // flags in both menus.
                if ((step.GetFlags() & ConversationStep.Flag.AlwaysShow) != 0)
                {
                    cmiStepAlwaysShow.Checked = true;
                    miConversationAlwaysShow.Checked = true;
                }
                else
                {
                    cmiStepAlwaysShow.Checked = false;
                    miConversationAlwaysShow.Checked = false;
                }

                if ((step.GetFlags() & ConversationStep.Flag.OnceOnly) != 0)
                {
                    cmiStepOnceOnly.Checked = true;
                    miConversationOnceOnly.Checked = true;
                }
                else
                {
                    cmiStepOnceOnly.Checked = false;
                    miConversationOnceOnly.Checked = false;
                }

                if ((step.GetFlags() & ConversationStep.Flag.Unimportant) != 0)
                {
                    cmiStepUnimportant.Checked = true;
                    miConversationUnimportant.Checked = true;
                }
                else
                {
                    cmiStepUnimportant.Checked = false;
                    miConversationUnimportant.Checked = false;
                }

                // Any operator other than And checks OR.
                if (step.GetConditions().GetOperator() == ScriptableConditionOperator.And)
                {
                    cmiConditionSetOperatorAnd.Checked = true;
                    cmiConditionSetOperatorOr.Checked = false;
                }
                else
                {
                    cmiConditionSetOperatorAnd.Checked = false;
                    cmiConditionSetOperatorOr.Checked = true;
                }
            }
            else
            {
                miConversationChangeType.Enabled = false;
                cmiStepChangeType.Enabled = false;
            }

            if (step != null)
            {
                // Add commands follow what the selected step may contain. Generic, Speech and the
                // Continue/Accept/Decline/End group each have their own test. Add Random is only
                // turned on when the selected step is not itself Random.
                if (step.CanHaveSubSteps())
                {
                    if (step.CanContainGeneric())
                    {
                        miConversationAddGeneric.Enabled = true;
                        tbAddGeneric.Enabled = true;
                        cmiStepAddGeneric.Enabled = true;
                    }
                    else
                    {
                        miConversationAddGeneric.Enabled = false;
                        tbAddGeneric.Enabled = false;
                        cmiStepAddGeneric.Enabled = false;
                    }

                    if (step.CanContainSpeech())
                    {
                        miConversationAddSpeech.Enabled = true;
                        tbAddSpeech.Enabled = true;
                        cmiStepAddSpeech.Enabled = true;

                        if (step.GetStepType() != ConversationStep.Type.Random)
                        {
                            miConversationAddRandom.Enabled = true;
                            tbAddRandom.Enabled = true;
                            cmiStepAddRandom.Enabled = true;
                        }
                    }
                    else
                    {
                        miConversationAddSpeech.Enabled = false;
                        miConversationAddRandom.Enabled = false;
                        tbAddSpeech.Enabled = false;
                        tbAddRandom.Enabled = false;
                        cmiStepAddSpeech.Enabled = false;
                        cmiStepAddRandom.Enabled = false;
                    }

                    if (step.CanContainContinueAcceptDeclineEnd())
                    {
                        miConversationAddAccept.Enabled = true;
                        miConversationAddContinue.Enabled = true;
                        miConversationAddDecline.Enabled = true;
                        miConversationAddEndConversation.Enabled = true;
                        tbAddContinue.Enabled = true;
                        tbAddAccept.Enabled = true;
                        tbAddDecline.Enabled = true;
                        tbAddEndConversation.Enabled = true;

                        cmiStepAddAccept.Enabled = true;
                        cmiStepAddContinue.Enabled = true;
                        cmiStepAddDecline.Enabled = true;
                        cmiStepAddEndConversation.Enabled = true;
                    }
                    else
                    {
                        miConversationAddAccept.Enabled = false;
                        miConversationAddContinue.Enabled = false;
                        miConversationAddDecline.Enabled = false;
                        miConversationAddEndConversation.Enabled = false;
                        tbAddContinue.Enabled = false;
                        tbAddAccept.Enabled = false;
                        tbAddDecline.Enabled = false;
                        tbAddEndConversation.Enabled = false;

                        cmiStepAddAccept.Enabled = false;
                        cmiStepAddContinue.Enabled = false;
                        cmiStepAddDecline.Enabled = false;
                        cmiStepAddEndConversation.Enabled = false;
                    }
                }
                else
                {
                    miConversationAddAccept.Enabled = false;
                    miConversationAddContinue.Enabled = false;
                    miConversationAddDecline.Enabled = false;
                    miConversationAddEndConversation.Enabled = false;
                    miConversationAddGeneric.Enabled = false;
                    miConversationAddSpeech.Enabled = false;
                    miConversationAddRandom.Enabled = false;
                    tbAddAccept.Enabled = false;
                    tbAddContinue.Enabled = false;
                    tbAddDecline.Enabled = false;
                    tbAddEndConversation.Enabled = false;
                    tbAddGeneric.Enabled = false;
                    tbAddSpeech.Enabled = false;
                }

                // Delete is offered for any selection here. The root Node is refused inside
                // miConversationDeleteSelected_Click.
                miConversationDeleteSelected.Enabled = true;
                tbDeleteSelected.Enabled = true;
                cmiStepDelete.Enabled = true;

                // Move Up and Move Down in all three places follow the step's own CanMoveUp and
                // CanMoveDown.
                if (step.CanMoveUp())
                {
                    miConversationMoveUp.Enabled = true;
                    tbMoveUp.Enabled = true;
                    cmiStepMoveUp.Enabled = true;
                }
                else
                {
                    miConversationMoveUp.Enabled = false;
                    tbMoveUp.Enabled = false;
                    cmiStepMoveUp.Enabled = false;
                }

                if (step.CanMoveDown())
                {
                    miConversationMoveDown.Enabled = true;
                    tbMoveDown.Enabled = true;
                    cmiStepMoveDown.Enabled = true;
                }
                else
                {
                    miConversationMoveDown.Enabled = false;
                    tbMoveDown.Enabled = false;
                    cmiStepMoveDown.Enabled = false;
                }

                cmiStepChangeFlags.Enabled = true;
                miConversationChangeFlags.Enabled = true;
            }
            else
            {
                // With nothing selected, every add, delete, move and flag command is off.
                miConversationAddAccept.Enabled = false;
                miConversationAddContinue.Enabled = false;
                miConversationAddDecline.Enabled = false;
                miConversationAddEndConversation.Enabled = false;
                miConversationAddGeneric.Enabled = false;
                miConversationAddSpeech.Enabled = false;
                miConversationAddRandom.Enabled = false;
                tbAddAccept.Enabled = false;
                tbAddContinue.Enabled = false;
                tbAddDecline.Enabled = false;
                tbAddEndConversation.Enabled = false;
                tbAddGeneric.Enabled = false;
                tbAddSpeech.Enabled = false;
                tbAddRandom.Enabled = false;

                cmiStepAddAccept.Enabled = false;
                cmiStepAddContinue.Enabled = false;
                cmiStepAddDecline.Enabled = false;
                cmiStepAddEndConversation.Enabled = false;
                cmiStepAddGeneric.Enabled = false;
                cmiStepAddSpeech.Enabled = false;
                cmiStepAddRandom.Enabled = false;

                miConversationDeleteSelected.Enabled = false;
                tbDeleteSelected.Enabled = false;
                cmiStepDelete.Enabled = false;
                miConversationMoveDown.Enabled = false;
                miConversationMoveUp.Enabled = false;
                tbMoveUp.Enabled = false;
                tbMoveDown.Enabled = false;
                cmiStepMoveUp.Enabled = false;
                cmiStepMoveDown.Enabled = false;
                cmiStepChangeFlags.Enabled = false;
                miConversationChangeFlags.Enabled = false;
            }
        }

        /// <summary>
        /// Sets the UI for whether a conversation is open. When closed, the tree and text box are
        /// emptied and the file commands are disabled. When open, Save is left to UpdateSaved. The
        /// header becomes clickable when open, but treeQuest_BeforeSorting cancels every sort.
        /// </summary>
        private void UpdateOpen()
        {
            UpdateStatus();
            UpdateCutCopyPaste();
            UpdateUndo();

            if (App.IsOpen())
            {
                treeConversation.Enabled = true;
                treeConversation.HeaderStyle = ColumnHeaderStyle.Clickable;
                miFileSaveAs.Enabled = true;
                miFileClose.Enabled = true;
                miToolLocalizationManager.Enabled = true;
                tbSaveAs.Enabled = true;
                miConversationTest.Enabled = true;
                UpdateSaved();
            }
            else
            {
                treeConversation.Enabled = false;
                treeConversation.HeaderStyle = ColumnHeaderStyle.None;
                treeConversation.Objects = null;
                boxText.Text = "";
                miToolLocalizationManager.Enabled = false;
                miFileSaveAs.Enabled = false;
                miFileClose.Enabled = false;
                miFileSave.Enabled = false;
                tbSaveAs.Enabled = false;
                tbSave.Enabled = false;
                miConversationTest.Enabled = false;
            }
        }

        /// <summary>
        /// Save is offered only while App reports unsaved changes. Save As stays available whenever
        /// a conversation is open.
        /// </summary>
        private void UpdateSaved()
        {
            if (App.IsSaved())
            {
                miFileSave.Enabled = false;
                tbSave.Enabled = false;
            }
            else
            {
                miFileSave.Enabled = true;
                tbSave.Enabled = true;
            }
        }

        /// <summary>
        /// The status text is the file name, the title in the current language and the language
        /// name. For example, a conversation saved as intro.cnv titled Welcome in enUS shows:
        /// intro.cnv | "Welcome" (enUS). A null or empty path shows [Unsaved].
        /// </summary>
        private void UpdateStatus()
        {
            if (App.IsOpen())
            {
                string filename;
                if (App.GetPath() != null && App.GetPath() != "")
                {
                    filename = Path.GetFileName(App.GetPath());
                }
                else
                {
                    filename = "[Unsaved]";
                }
                labelStatus.Text = String.Format("{0} | \"{1}\" ({2})", filename, App.GetConversation().GetTitle(App.GetLanguage()), App.GetLanguage().ToString());
            }
            else
            {
                labelStatus.Text = "No Conversation";
            }
        }

        /// <summary>
        /// Sets Cut, Copy, Paste and Paste As Link for whichever control has focus. The tree works
        /// with steps and the step on the clipboard, and the text box with plain clipboard formats.
        /// It runs on focus changes and after copy, cut and delete. When neither control has focus
        /// but a conversation is open, the items keep their last state.
        /// </summary>
        private void UpdateCutCopyPaste()
        {
            if (App.IsOpen())
            {
                if (treeConversation.Focused)
                {
                    ConversationStep selected = (ConversationStep)treeConversation.SelectedObject;

                    if (selected != null)
                    {
                        miEditCopy.Enabled = true;
                        cmiCopy.Enabled = true;

                        // Copy Id is only for the root Node, whose enUS text is hashed into the
                        // id.
                        if (selected.GetStepType() == ConversationStep.Type.Node)
                        {
                            cmiCopyId.Enabled = true;
                        }
                        else
                        {
                            cmiCopyId.Enabled = false;
                        }

                        // The root Node cannot be cut, so Cut is off for it.
                        if (selected.GetStepType() != ConversationStep.Type.Node)
                        {
                            miEditCut.Enabled = true;
                            cmiCut.Enabled = true;
                        }
                        else
                        {
                            miEditCut.Enabled = false;
                            cmiCut.Enabled = false;
                        }
                    }
                    else
                    {
                        miEditCopy.Enabled = false;
                        miEditCut.Enabled = false;
                        miEditPaste.Enabled = false;
                        cmiCopy.Enabled = false;
                        cmiCut.Enabled = false;
                        cmiPaste.Enabled = false;
                        cmiCopyId.Enabled = false;
                    }

                    // The clipboard is read as a step on each call. A null result means it holds
                    // no step, and Paste keeps its last state.
                    ConversationStep clipboard = ConversationStep.CreateFromClipboard();
                    if (clipboard != null && selected != null)
                    {
                        ConversationStep.Type type = clipboard.GetStepType();

                        // A Link on the clipboard is pastable only while lastCopied is set,
                        // matching the check in miEditPaste_Click, and it is judged by that link's
                        // target.
                        if (type == ConversationStep.Type.Link && lastCopied != null)
                            clipboard.SetLink(lastCopied.GetLink());
                        if (!(type == ConversationStep.Type.Link && lastCopied == null) && selected.CanContain(clipboard))
                        {
                            miEditPaste.Enabled = true;
                            cmiPaste.Enabled = true;
                        }
                        else
                        {
                            miEditPaste.Enabled = false;
                            cmiPaste.Enabled = false;
                        }

                        // Paste As Link needs the live step in lastCopied and a clipboard step of
                        // a type a link can be made from, a Link judged by its target. The types
                        // here must stay in line with those handled in miEditPasteAsLink_Click.
                        if ((type == ConversationStep.Type.Continue || type == ConversationStep.Type.Link || type == ConversationStep.Type.Node || type == ConversationStep.Type.Speech)
                            && lastCopied != null && selected.CanContainLink(type == ConversationStep.Type.Link ? clipboard.GetLink() : clipboard))
                        {
                            miEditPasteAsLink.Enabled = true;
                            cmiPasteAsLink.Enabled = true;
                        }
                        else
                        {
                            miEditPasteAsLink.Enabled = false;
                            cmiPasteAsLink.Enabled = false;
                        }
                    }
                }
                else if (boxText.Focused)
                {
                    // The text box accepts the clipboard if any one of its formats can be pasted
                    // into the RichTextBox. Mono hands back no data object for an empty clipboard.
                    string[] formats = (Clipboard.GetDataObject() ?? new DataObject()).GetFormats();
                    // Starts off and is turned on by the first clipboard format the box can take.
                    miEditPaste.Enabled = false;
                    foreach (string f in formats)
                    {
                        if (boxText.CanPaste(DataFormats.GetFormat(f)))
                        {
                            miEditPaste.Enabled = true;
                            break;
                        }
                    }
                    // Paste As Link only applies to steps. For the box, Copy is always on and Cut
                    // stays off.
                    miEditPasteAsLink.Enabled = false;

                    miEditCopy.Enabled = true;
                    miEditCut.Enabled = false;
                }
            }
            else
            {
                miEditCut.Enabled = false;
                miEditCopy.Enabled = false;
                miEditPaste.Enabled = false;
                miEditPasteAsLink.Enabled = false;
            }
        }

        /// <summary>
        /// Redo is also offered for the text box's own redo, which has no key of its own under Mono.
        /// </summary>
        private void UpdateUndo()
        {
            // Undo follows undoList only. Redo also follows the box's own redo.
            if (App.IsOpen())
            {
                if (undoList.CanUndo())
                {
                    miEditUndo.Enabled = true;
                    tbUndo.Enabled = true;
                }
                else
                {
                    miEditUndo.Enabled = false;
                    tbUndo.Enabled = false;
                }

                if (undoList.CanRedo() || boxText.CanRedo)
                {
                    miEditRedo.Enabled = true;
                    tbRedo.Enabled = true;
                }
                else
                {
                    miEditRedo.Enabled = false;
                    tbRedo.Enabled = false;
                }
            }
            else
            {
                miEditUndo.Enabled = false;
                miEditRedo.Enabled = false;
                tbUndo.Enabled = false;
                tbRedo.Enabled = false;
            }
        }

        /// <summary>
        /// Chooses the inline editor for a clicked cell. Text cells are never edited in place.
        /// Condition and action cells get an editor according to editMode: Change adds or swaps an
        /// entry, while Edit and Remove list the existing entries for treeQuest_CellEditFinishing
        /// to act on.
        /// </summary>
        private void treeQuest_CellEditStarting(object sender, CellEditEventArgs e)
        {
            ConversationStep step = (ConversationStep)e.RowObject;

            if (e.Column.Index == 0)
            {
                e.Cancel = true;
                return;
            }

            if (e.Column.Index == 1)
            {
                if (editMode == EditMode.Change)
                {
                    ScriptableConditionCollection collection = step.GetConditions();

                    Control editor;

                    // An empty collection gets the single-condition editor. A non-empty one gets
                    // the collection editor with its last argument true, whereas the Edit and
                    // Remove modes pass false.
                    if (collection.IsEmpty())
                        editor = Editor.GetInlineConditionEditor(App.GetLanguage(), resourcePath, modName, collection.GetCondition(0), e.CellBounds, e.ListViewItem.BackColor);
                    else
                        editor = Editor.GetInlineConditionCollectionEditor(App.GetLanguage(), resourcePath, modName, collection, e.CellBounds, e.ListViewItem.BackColor, true);

                    // If no editor is built, the handler returns without setting e.Control.
                    if (editor != null)
                    {
                        e.Control = editor;
                        return;
                    }
                }
                else if (editMode == EditMode.Remove)
                {
                    e.Control = Editor.GetInlineConditionCollectionEditor(App.GetLanguage(), resourcePath, modName, step.GetConditions(), e.CellBounds, e.ListViewItem.BackColor, false);
                    return;
                }
                else if (editMode == EditMode.Edit)
                {
                    e.Control = Editor.GetInlineConditionCollectionEditor(App.GetLanguage(), resourcePath, modName, step.GetConditions(), e.CellBounds, e.ListViewItem.BackColor, false);
                    return;
                }

            }
            else if (e.Column.Index == 2)
            {
                if (editMode == EditMode.Change)
                {
                    ScriptableActionCollection collection = step.GetActions();

                    Control editor;

                    if (collection.IsEmpty())
                        editor = Editor.GetInlineActionEditor(App.GetLanguage(), resourcePath, modName, step.GetActions().GetAction(0), e.CellBounds, e.ListViewItem.BackColor);
                    else
                        editor = Editor.GetInlineActionCollectionEditor(App.GetLanguage(), resourcePath, modName, collection, e.CellBounds, e.ListViewItem.BackColor, true);

                    if (editor != null)
                    {
                        e.Control = editor;
                        return;
                    }
                }
                else if (editMode == EditMode.Remove)
                {
                    e.Control = Editor.GetInlineActionCollectionEditor(App.GetLanguage(), resourcePath, modName, step.GetActions(), e.CellBounds, e.ListViewItem.BackColor, false);
                    return;
                }
                else if (editMode == EditMode.Edit)
                {
                    e.Control = Editor.GetInlineActionCollectionEditor(App.GetLanguage(), resourcePath, modName, step.GetActions(), e.CellBounds, e.ListViewItem.BackColor, false);
                    return;
                }
            }
        }

        /// <summary>
        /// Asks PromptOpen and then PromptUnsaved. The current conversation is closed before the
        /// wizard shows, so cancelling the wizard leaves none open. On OK the undo history is
        /// cleared and the wizard's conversation is shown fully expanded.
        /// </summary>
        private void miFileQuestWizard_Click(object sender, EventArgs e)
        {
            if (PromptOpen())
            {
                if (PromptUnsaved())
                {
                    App.Close();
                    UpdateOpen();

                    FormWizard wiz = new FormWizard(resourcePath, modName);
                    if (wiz.ShowDialog() == DialogResult.OK)
                    {
                        undoList.Clear();
                        App.New(wiz.GetConversation());

                        List<ConversationStep> l = new List<ConversationStep>();
                        l.Add(App.GetConversation().GetRoot());
                        treeConversation.Objects = l;
                        treeConversation.ExpandAll();

                        UpdateOpen();
                        UpdateSaved();
                    }
                }
            }
        }

        /// <summary>
        /// Same sequence as the wizard but without closing first. Undo history is cleared because
        /// old states point at the previous steps, App.New replaces the conversation, and the tree
        /// shows its root unexpanded.
        /// </summary>
        private void miFileNew_Click(object sender, EventArgs e)
        {
            if (PromptOpen())
            {
                if (PromptUnsaved())
                {
                    undoList.Clear();
                    App.New();

                    List<ConversationStep> l = new List<ConversationStep>();
                    l.Add(App.GetConversation().GetRoot());
                    treeConversation.Objects = l;

                    UpdateOpen();
                    UpdateSaved();
                }
            }
        }

        /// <summary>
        /// Only a successful open clears undo, shows the tree and records the path in history. A
        /// file that App.Open rejects gets an error box.
        /// </summary>
        private void miFileOpen_Click(object sender, EventArgs e)
        {
            if (PromptUnsaved())
            {
                if (openDialog.ShowDialog() == DialogResult.OK)
                {
                    if (App.Open(openDialog.FileName))
                    {
                        undoList.Clear();
                        UpdateOpen();

                        List<ConversationStep> l = new List<ConversationStep>();
                        l.Add(App.GetConversation().GetRoot());
                        treeConversation.Objects = l;
                        treeConversation.ExpandAll();

                        AddToHistory(openDialog.FileName);
                    }
                    else
                    {
                        MessageBox.Show("The selected file is not a valid conversation file!", "Unknown File Format", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Returns false only when a conversation is open and the user cancels. With nothing open
        /// it returns true without asking. Both New and the wizard call it.
        /// </summary>
        public bool PromptOpen()
        {
            if (App.IsOpen() && MessageBox.Show("Opening the conversation wizard will close the current conversation. Continue?", "Conversation Wizard", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                return false;
            return true;
        }

        /// <summary>
        /// Returns false only on Cancel. Yes saves in place when a path is set and otherwise goes
        /// through Save As. No discards the changes. The caller then replaces or closes the
        /// conversation.
        /// </summary>
        public bool PromptUnsaved()
        {
            if (!App.IsSaved())
            {
                DialogResult r = MessageBox.Show("The current conversation has unsaved changes. Save now?", "Unsaved Changes", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                if (r == DialogResult.Cancel)
                    return false;

                if (r == DialogResult.Yes)
                {
                    if (App.GetPath() != null)
                        App.Save();
                    else
                        miFileSaveAs_Click(null, null);
                }
            }

            return true;
        }

        /// <summary>
        /// With no path yet, Save behaves as Save As. A failed save leaves the Save state unchanged
        /// and shows an error.
        /// </summary>
        private void miFileSave_Click(object sender, EventArgs e)
        {
            if (App.GetPath() != null)
            {
                if (App.Save())
                {
                    UpdateSaved();
                }
                else
                {
                    MessageBox.Show("Unable to save conversation file!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                miFileSaveAs_Click(sender, e);
            }
        }

        /// <summary>
        /// On success the status line shows the new file name and the path joins the recent list.
        /// The dialog's DefaultExt adds .cnv to names typed without an extension.
        /// </summary>
        private void miFileSaveAs_Click(object sender, EventArgs e)
        {
            if (saveDialog.ShowDialog() == DialogResult.OK)
            {
                if (App.SaveAs(saveDialog.FileName))
                {
                    UpdateSaved();
                    UpdateStatus();
                    AddToHistory(saveDialog.FileName);
                }
                else
                {
                    MessageBox.Show("Unable to save conversation file!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// The MoveUp state is captured before the move so it holds the step, and undoing it
        /// performs MoveDown. RefreshStep redraws the parent's children in their new order, and
        /// Refresh redraws the rest of the tree.
        /// </summary>
        private void miStepMoveUp_Click(object sender, EventArgs e)
        {
            ConversationStep step = (ConversationStep)treeConversation.SelectedObject;
            if (step != null)
            {
                CaptureUndoState(UndoState.Type.MoveUp, step);
                if (step.MoveUp())
                {
                    RefreshStep(step);
                    SetChanged();
                    treeConversation.Refresh();
                }
            }
        }

        /// <summary>
        /// Mirror of Move Up: the MoveDown state is captured first, and undoing it performs MoveUp.
        /// </summary>
        private void miStepMoveDown_Click(object sender, EventArgs e)
        {
            ConversationStep step = (ConversationStep)treeConversation.SelectedObject;
            if (step != null)
            {
                CaptureUndoState(UndoState.Type.MoveDown, step);

                if (step.MoveDown())
                {
                    RefreshStep(step);
                    SetChanged();
                    treeConversation.Refresh();
                }
            }
        }

        /// <summary>
        /// UpdateUndo comes first, then the App's changed flag, then Save. UpdateSaved reads that
        /// flag, so it must follow App.SetChanged.
        /// </summary>
        private void SetChanged()
        {
            UpdateUndo();
            App.SetChanged();
            UpdateSaved();
        }

        /// <summary>
        /// The child is created with empty text in the current language, and its Add state is
        /// captured before AddStep. Undo later removes it from whatever parent it then has. Expand
        /// makes the new child visible under its parent.
        /// </summary>
        private void miConversationAddSpeech_Click(object sender, EventArgs e)
        {
            ConversationStep step = (ConversationStep)treeConversation.SelectedObject;
            if (step != null && step.CanContainSpeech())
            {
                ConversationStep child = ConversationStep.CreateSpeech(App.GetLanguage(), "");
                CaptureUndoState(UndoState.Type.Add, child);
                step.AddStep(child);
                treeConversation.Expand(step);
                treeConversation.RefreshObject(step);
                SetChanged();
            }
        }
        /// <summary>
        /// Same as Add Speech but with the Random type. It is allowed wherever speech is.
        /// </summary>
        private void miConversationAddRandom_Click(object sender, EventArgs e)
        {
            ConversationStep step = (ConversationStep)treeConversation.SelectedObject;
            if (step != null && step.CanContainSpeech())
            {
                ConversationStep child = ConversationStep.CreateRandom(App.GetLanguage(), "");
                CaptureUndoState(UndoState.Type.Add, child);
                step.AddStep(child);
                treeConversation.Expand(step);
                treeConversation.RefreshObject(step);
                SetChanged();
            }
        }

        /// <summary>
        /// Same pattern as Add Speech for a Continue step. It is allowed only where the
        /// Continue/Accept/Decline/End group is.
        /// </summary>
        private void miConversationAddContinue_Click(object sender, EventArgs e)
        {
            ConversationStep step = (ConversationStep)treeConversation.SelectedObject;
            if (step != null && step.CanContainContinueAcceptDeclineEnd())
            {
                ConversationStep child = ConversationStep.CreateContinue(App.GetLanguage(), "");
                CaptureUndoState(UndoState.Type.Add, child);
                step.AddStep(child);
                treeConversation.Expand(step);
                treeConversation.RefreshObject(step);
                SetChanged();
            }
        }

        /// <summary>
        /// Pushes a state onto the redo list alone, without clearing or touching the undo list.
        /// </summary>
        private void CaptureRedoState(UndoState.Type action, ConversationStep step)
        {
            UndoState state = PrepareUndoState(action, step);
            undoList.PushRedo(state);
        }

        /// <summary>
        /// Builds the state for one action. Only Change stores a byte snapshot of the step through
        /// CreateReplicationData. Add and Change keep its link target, and the others keep just the
        /// step. ProcessUndoRedo reads the parent, index and substeps it needs back from the state.
        /// An action type not listed gives null.
        /// </summary>
        private UndoState PrepareUndoState(UndoState.Type action, ConversationStep step)
        {
            UndoState state = null;
            if (action == UndoState.Type.Change)
                state = new UndoState(UndoState.Type.Change, step, CreateReplicationData(step), App.GetLanguage(), step.GetLink());
            else if (action == UndoState.Type.Add)
                state = new UndoState(UndoState.Type.Add, step, null, App.GetLanguage(), step.GetLink());
            else if (action == UndoState.Type.Remove)
                state = new UndoState(UndoState.Type.Remove, step, null, App.GetLanguage(), null);
            else if (action == UndoState.Type.MoveUp)
                state = new UndoState(UndoState.Type.MoveUp, step, null, App.GetLanguage(), null);
            else if (action == UndoState.Type.MoveDown)
                state = new UndoState(UndoState.Type.MoveDown, step, null, App.GetLanguage(), null);
            else if (action == UndoState.Type.Move)
                state = new UndoState(UndoState.Type.Move, step, null, App.GetLanguage(), null);
            return state;
        }

        /// <summary>
        /// A new edit clears redo, so redo only replays states undone since the last edit.
        /// </summary>
        private void CaptureUndoState(UndoState undoState)
        {
            undoList.PushUndo(undoState);
            undoList.ClearRedo();
        }

        /// <summary>
        /// Shortcut used by most handlers: build the state from the step as it is now, and push it
        /// at once.
        /// </summary>
        private void CaptureUndoState(UndoState.Type action, ConversationStep step)
        {
            UndoState state = PrepareUndoState(action, step);
            CaptureUndoState(state);
        }

        /// <summary>
        /// Snapshot layout, in order: the step type as Int32, the flags as UInt32, the conditions,
        /// the actions, then the text of languages 0 to 5 as wide strings. InsertReplicationData
        /// reads the same fields in the same order, so a field added here must be added there at
        /// the same position.
        /// </summary>
        private MemoryStream CreateReplicationData(ConversationStep step)
        {
            MemoryStream ms = new MemoryStream();
            GameWriter writer = new GameWriter(ms);
            writer.WriteInt32((int)step.GetStepType());
            writer.WriteUInt32((uint)step.GetFlags());
            step.GetConditions().Write(writer);
            step.GetActions().Write(writer);
            for (int i = 0; i < 6; i++)
                writer.WriteWString(step.GetText((Language)i));
            // The stream is returned positioned after the last field. InsertReplicationData's
            // reader calls Reset before reading it.
            return ms;
        }

        /// <summary>
        /// Overwrites the step's type, flags, conditions, actions and six texts from a
        /// CreateReplicationData snapshot, then restores the link target saved beside it. Substeps
        /// are not in the snapshot, so ProcessUndoRedo restores them separately.
        /// </summary>
        private void InsertReplicationData(ConversationStep step, MemoryStream stream, ConversationStep link)
        {
            GameReader reader = new GameReader(stream);
            reader.Reset();
            step.SetType((ConversationStep.Type)(reader.ReadInt32()));
            step.SetFlags((ConversationStep.Flag)reader.ReadUInt32());
            step.GetConditions().Read(reader);
            step.GetActions().Read(reader);
            for (int i = 0; i < 6; i++)
                step.SetText((Language)i, reader.ReadWString());
            step.SetLink(link);

        }

        /// <summary>
        /// Pops one state from undo or redo and applies its inverse. It first pushes a state for
        /// the step as it is now onto the opposite list, so the same step can be flipped back. The
        /// pairs are Change with Change, Add with Remove, MoveUp with MoveDown, and Move with Move.
        /// </summary>
        private void ProcessUndoRedo(bool undo)
        {
            UndoState state;
            if (undo)
                state = undoList.PopUndo();
            else
                state = undoList.PopRedo();

            ConversationStep step = state.GetStep();
            UndoState.Type action = state.GetActionType();

            if (action == UndoState.Type.Change)
            {
                // The current content is snapshotted before the stored content is written in, so
                // the inverse holds what is being replaced.
                UndoState redoState = PrepareUndoState(UndoState.Type.Change, step);
                if (undo)
                    undoList.PushRedo(redoState);
                else
                    undoList.PushUndo(redoState);
                InsertReplicationData(step, state.GetStream(), state.GetLink());
                // The substeps come back too, since a type change removes them.
                step.GetSteps().Clear();
                for (int i = 0; i < state.GetSteps().Count; i++)
                    step.AddStep(state.GetSteps()[i]);
                RefreshStep(step);
                ExpandStep(step);
            }
            else if (action == UndoState.Type.Add)
            {
                // Undoing an add is a remove. The parent is read before Remove detaches the step,
                // so its row can still be refreshed.
                UndoState redoState = PrepareUndoState(UndoState.Type.Remove, step);
                if (undo)
                    undoList.PushRedo(redoState);
                else
                    undoList.PushUndo(redoState);
                ConversationStep parent = step.GetParent();
                step.Remove();
                treeConversation.RefreshObject(parent);
            }
            else if (action == UndoState.Type.Remove)
            {
                // The step goes back at its recorded index first, so the Add state made next
                // refers to it in place. It is then expanded and selected.
                state.GetParent().AddStep(step, state.GetIndex());
                UndoState redoState = PrepareUndoState(UndoState.Type.Add, step);
                if (undo)
                    undoList.PushRedo(redoState);
                else
                    undoList.PushUndo(redoState);
                treeConversation.RefreshObject(state.GetParent());
                ExpandStep(state.GetParent());
                ExpandStep(step);
                treeConversation.SelectedObject = step;
            }
            else if (action == UndoState.Type.MoveUp)
            {
                // A recorded MoveUp is reversed by MoveDown, and the inverse pushed is a MoveDown
                // state.
                UndoState redoState = PrepareUndoState(UndoState.Type.MoveDown, step);
                if (undo)
                    undoList.PushRedo(redoState);
                else
                    undoList.PushUndo(redoState);
                ConversationStep parent = step.GetParent();
                step.MoveDown();
                treeConversation.RefreshObject(parent);
                treeConversation.Expand(parent);
            }
            else if (action == UndoState.Type.MoveDown)
            {
                // A recorded MoveDown is reversed by MoveUp, with a MoveUp state as the inverse.
                UndoState redoState = PrepareUndoState(UndoState.Type.MoveUp, step);
                if (undo)
                    undoList.PushRedo(redoState);
                else
                    undoList.PushUndo(redoState);
                ConversationStep parent = step.GetParent();
                step.MoveUp();
                treeConversation.RefreshObject(parent);
                treeConversation.Expand(parent);
            }
            else if (action == UndoState.Type.Move)
            {
                // The inverse Move state is prepared before the step leaves its current parent, so
                // it records where the step is now. The step then returns to the parent and index
                // stored in the popped state.
                UndoState redoState = PrepareUndoState(UndoState.Type.Move, step);
                if (undo)
                    undoList.PushRedo(redoState);
                else
                    undoList.PushUndo(redoState);
                ConversationStep parent = step.GetParent();
                step.Remove();
                state.GetParent().AddStep(step, state.GetIndex());
                treeConversation.RefreshObject(parent);
                treeConversation.RefreshObject(state.GetParent());
                ExpandStep(state.GetParent());
                treeConversation.SelectedObject = step;
            }

            // Every undo or redo counts as a change, so Save becomes available even when it
            // returns to the saved content.
            SetChanged();
        }

        /// <summary>
        /// With the text box focused, its own undo runs, and editorKeyPressed makes the resulting
        /// TextChanged write the text back to the step. Otherwise a tree state is popped. This
        /// relies on Undo being enabled only while undoList can undo.
        /// </summary>
        private void miEditUndo_Click(object sender, EventArgs e)
        {
            if (boxText.Focused)
            {
                editorKeyPressed = true;
                boxText.Undo();
            }
            else
            {
                ProcessUndoRedo(true);
            }
        }

        /// <summary>
        /// The box's redo is taken while the box has focus, or when the tree has nothing to redo.
        /// </summary>
        private void miEditRedo_Click(object sender, EventArgs e)
        {
            if (boxText.Focused || !undoList.CanRedo())
            {
                editorKeyPressed = true;
                boxText.Redo();
            }
            else
            {
                ProcessUndoRedo(false);
            }
        }

        /// <summary>
        /// After Cancel nothing changes. Otherwise App.Close and UpdateOpen empty the tree. The
        /// undo list is left as is: UpdateUndo disables its buttons while nothing is open, and the
        /// next New or Open clears it.
        /// </summary>
        private void miFileClose_Click(object sender, EventArgs e)
        {
            if (PromptUnsaved())
            {
                App.Close();
                UpdateOpen();
            }
        }

        /// <summary>
        /// Same pattern as Add Continue, creating an Accept step.
        /// </summary>
        private void miConversationAddAccept_Click(object sender, EventArgs e)
        {
            ConversationStep step = (ConversationStep)treeConversation.SelectedObject;
            if (step != null && step.CanContainContinueAcceptDeclineEnd())
            {
                ConversationStep child = ConversationStep.CreateAccept(App.GetLanguage(), "");
                CaptureUndoState(UndoState.Type.Add, child);
                step.AddStep(child);
                treeConversation.Expand(step);
                treeConversation.RefreshObject(step);
                SetChanged();
            }
        }

        /// <summary>
        /// Same pattern as Add Continue, creating a Decline step.
        /// </summary>
        private void miConversationAddDecline_Click(object sender, EventArgs e)
        {
            ConversationStep step = (ConversationStep)treeConversation.SelectedObject;
            if (step != null && step.CanContainContinueAcceptDeclineEnd())
            {
                ConversationStep child = ConversationStep.CreateDecline(App.GetLanguage(), "");
                CaptureUndoState(UndoState.Type.Add, child);
                step.AddStep(child);
                treeConversation.Expand(step);
                treeConversation.RefreshObject(step);
                SetChanged();
            }
        }

        /// <summary>
        /// Same pattern as Add Continue, creating an End step.
        /// </summary>
        private void miConversationAddEndConversation_Click(object sender, EventArgs e)
        {
            ConversationStep step = (ConversationStep)treeConversation.SelectedObject;
            if (step != null && step.CanContainContinueAcceptDeclineEnd())
            {
                ConversationStep child = ConversationStep.CreateEnd(App.GetLanguage(), "");
                CaptureUndoState(UndoState.Type.Add, child);
                step.AddStep(child);
                treeConversation.Expand(step);
                treeConversation.RefreshObject(step);
                SetChanged();
            }
        }

        /// <summary>
        /// CreateGeneric takes no language or text, and the child is only added where
        /// CanContainGeneric allows.
        /// </summary>
        private void miConversationAddGeneric_Click(object sender, EventArgs e)
        {
            ConversationStep step = (ConversationStep)treeConversation.SelectedObject;
            if (step != null && step.CanContainGeneric())
            {
                ConversationStep child = ConversationStep.CreateGeneric();
                CaptureUndoState(UndoState.Type.Add, child);
                step.AddStep(child);
                treeConversation.Expand(step);
                treeConversation.RefreshObject(step);
                SetChanged();
            }
        }

        /// <summary>
        /// Depth-first walk from root that collects every step whose GetLink() is the given step
        /// or one of its substeps, compared by reference.
        /// </summary>
        private void FindLinks(ConversationStep root, ConversationStep step, List<ConversationStep> links)
        {
            // For example, if link L1 targets step S and link L2 targets a child of S, both are
            // collected wherever they sit under the root. A link to S's parent is not collected.
            if (step.Contains(root.GetLink()))
            {
                links.Add(root);
            }
            List<ConversationStep> steps = root.GetSteps();
            for (int i = 0; i < steps.Count; i++)
            {
                FindLinks(steps[i], step, links);
            }
        }

        /// <summary>
        /// Deleting a step also removes every step whose link points into it, after the user
        /// confirms. Each link removal gets its own undo entry, pushed after the entry for the step
        /// itself. Undo therefore puts the links back first and the deleted step last, one entry
        /// per Undo.
        /// </summary>
        private void miConversationDeleteSelected_Click(object sender, EventArgs e)
        {
            ConversationStep step = (ConversationStep)treeConversation.SelectedObject;
            if (step != null && step.GetStepType() != ConversationStep.Type.Node)
            {
                // The Remove state is prepared before links are removed or the user is asked, so
                // it holds the step as it stood.
                UndoState undoState = PrepareUndoState(UndoState.Type.Remove, step);

                // lastCopied is the live step that Paste As Link points new links at. If it lies
                // inside the deleted subtree, or is one of the links removed below, it is dropped, so
                // no new link can refer to a removed step.
                if (step.Contains(lastCopied))
                {
                    lastCopied = null;
                    UpdateCutCopyPaste();
                }

                List<ConversationStep> links = new List<ConversationStep>();
                FindLinks(App.GetConversation().GetRoot(), step, links);
                // OK proceeds and Cancel returns with nothing removed. The count is of link steps,
                // for example 2 when two links point into the subtree.
                if (links.Count > 0 && MessageBox.Show(String.Format("{0} steps link to this step or it's substeps. Deleting this step will delete the links. Continue?", links.Count), "Confirm Delete", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                    return;
                // The step's own state is pushed first, so the link states sit above it on the
                // undo stack.
                CaptureUndoState(undoState);
                for (int i = 0; i < links.Count; i++)
                {
                    ConversationStep parent = links[i].GetParent();
                    if (links[i] == lastCopied)
                        lastCopied = null;
                    CaptureUndoState(UndoState.Type.Remove, links[i]);
                    links[i].Remove();
                    if (parent != null)
                        treeConversation.RefreshObject(parent);
                }
                // Delete is used for the step itself and Remove for each link. The parent is read
                // afterwards, and its row is refreshed when it is still set.
                step.Delete();
                if (step.GetParent() != null)
                {
                    treeConversation.RefreshObject(step.GetParent());
                }
                SetChanged();
            }
        }

        private void miHelpAbout_Click(object sender, EventArgs e)
        {
            FormAbout about = new FormAbout();
            about.ShowDialog();
        }

        /// <summary>
        /// Retyping to Accept drops substeps, so the user confirms when any exist. The Change
        /// snapshot is taken after the prompt and holds the old type and text, and undo restores
        /// the substeps too. UpdateSelected runs because the new type changes what can be added.
        /// </summary>
        private void miConversationChangeTypeAccept_Click(object sender, EventArgs e)
        {
            ConversationStep step = (ConversationStep)treeConversation.SelectedObject;
            if (step != null && step.CanChangeType())
            {
                if (step.GetSteps().Count > 0 && MessageBox.Show("Changing to this type will remove all subitems. Continue?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;

                CaptureUndoState(UndoState.Type.Change, step);
                step.SetStepType(ConversationStep.Type.Accept);
                treeConversation.RefreshObject(step.GetParent());
                UpdateSelected();
                SetChanged();
            }
        }

        /// <summary>
        /// Continue keeps substeps, so no confirmation is asked before the retype.
        /// </summary>
        private void miConversationChangeTypeContinue_Click(object sender, EventArgs e)
        {
            ConversationStep step = (ConversationStep)treeConversation.SelectedObject;
            if (step != null && step.CanChangeType())
            {
                CaptureUndoState(UndoState.Type.Change, step);
                step.SetStepType(ConversationStep.Type.Continue);
                treeConversation.RefreshObject(step.GetParent());
                UpdateSelected();
                SetChanged();
            }
        }

        /// <summary>
        /// Same as the Accept retype, with confirmation when substeps exist.
        /// </summary>
        private void miConversationChangeTypeDecline_Click(object sender, EventArgs e)
        {
            ConversationStep step = (ConversationStep)treeConversation.SelectedObject;
            if (step != null && step.CanChangeType())
            {
                if (step.GetSteps().Count > 0 && MessageBox.Show("Changing to this type will remove all subitems. Continue?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;

                CaptureUndoState(UndoState.Type.Change, step);
                step.SetStepType(ConversationStep.Type.Decline);
                treeConversation.RefreshObject(step.GetParent());
                UpdateSelected();
                SetChanged();
            }
        }

        /// <summary>
        /// Same as the Accept retype, with confirmation when substeps exist.
        /// </summary>
        private void miConversationChangeTypeEndConversation_Click(object sender, EventArgs e)
        {
            ConversationStep step = (ConversationStep)treeConversation.SelectedObject;
            if (step != null && step.CanChangeType())
            {
                if (step.GetSteps().Count > 0 && MessageBox.Show("Changing to this type will remove all subitems. Continue?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;

                CaptureUndoState(UndoState.Type.Change, step);
                step.SetStepType(ConversationStep.Type.End);
                treeConversation.RefreshObject(step.GetParent());
                UpdateSelected();
                SetChanged();
            }
        }

        /// <summary>
        /// Gives a row the warning background when any of its errors names the current language.
        /// With Show All Warnings checked, a row whose error list is non-null gets the warning
        /// color whatever languages its entries name.
        /// </summary>
        private void treeQuest_FormatRow(object sender, FormatRowEventArgs e)
        {
            ConversationStep step = (ConversationStep)e.Model;
            if (step != null)
            {
                List<ConversationStep.Error> errors = step.GetErrors(App.GetLanguage());
                if (errors != null)
                {
                    bool foundError = false;
                    for (int i = 0; i < errors.Count; i++)
                    {
                        if (errors[i].language == App.GetLanguage())
                        {
                            foundError = true;
                            break;
                        }
                    }

                    if (foundError)
                    {
                        e.Item.BackColor = colorManager.GetColor(ManagedColor.Warning);
                    }
                    else if (miViewShowAllWarnings.Checked)
                    {
                        e.Item.BackColor = colorManager.GetColor(ManagedColor.Warning);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the settings back on close; File &gt; Exit closes the form too. A Mod value of ""
        /// means the base game.
        /// </summary>
        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The recent-files list goes to its own file. Everything else is written to the config
            // file read in FormMain_Load.
            history.Write(historyPath);

            IniFile file = new IniFile(configPath);

            file.Write("Paths", "Resources", resourcePath);

            file.Write("Window", "Width", this.Width);
            file.Write("Window", "Height", this.Height);
            file.Write("Options", "ShowAllWarnings", miViewShowAllWarnings.Checked);

            file.Write("Window", "TextColumnWidth", columnText.Width);
            file.Write("Window", "ConditionColumnWidth", columnCondition.Width);
            file.Write("Window", "ActionColumnWidth", columnAction.Width);

            // Saved so the next load can reselect this mod in tbMod.
            file.Write("Options", "Mod", modName);

            file.Write("Window", "ConversationTreeHeight", splitContainer1.SplitterDistance);
            file.Write("Options", "SpellCheck", miOptionsCheckSpelling.Checked);
            file.Write("Options", "Hints", miViewHints.Checked);

            colorManager.Write(file);

            // Writes the custom dictionary, including words added through the spelling menu.
            spellChecker.Write(dictionaryPath);
        }

        private void miConversationChangeTypeGeneric_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The localization manager can change texts, so the whole tree, the text box and the status
        /// line are rebuilt and the Save state checked again.
        /// </summary>
        private void miToolLocalizationManager_Click(object sender, EventArgs e)
        {
            // Runs as a modal dialog, so the refresh below happens only after it closes.
            FormLocalization localization = new FormLocalization();
            localization.ShowDialog();

            treeConversation.BuildList();
            UpdateSelected();
            UpdateStatus();
            UpdateSaved();
        }

        /// <summary>
        /// The designer fills the combo from Enum.GetNames, so an index maps back to the Language
        /// value when the enum's values run 0, 1, 2 and so on in order. The list is rebuilt because
        /// the text, condition and action cells all depend on the language.
        /// </summary>
        private void comboLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            App.SetLanguage((Language)comboLanguage.SelectedIndex);
            treeConversation.BuildList();
            UpdateSelected();
            UpdateStatus();
        }

        /// <summary>
        /// Every sort is cancelled, so rows always keep the conversation's step order.
        /// </summary>
        private void treeQuest_BeforeSorting(object sender, BeforeSortingEventArgs e)
        {
            e.Canceled = true;
        }

        /// <summary>
        /// An inline editor sits on its cell's bounds, so any active edit is cancelled when the
        /// window is resized.
        /// </summary>
        private void FormMain_Resize(object sender, EventArgs e)
        {
            treeConversation.CancelCellEdit();
        }

        /// <summary>
        /// Expands the step and every step below it, depth-first. A null step is ignored, so
        /// callers can pass a parent that may be missing.
        /// </summary>
        private void ExpandStep(ConversationStep step)
        {
            if (step != null)
            {
                treeConversation.Expand(step);
                List<ConversationStep> steps = step.GetSteps();
                for (int i = 0; i < steps.Count; i++)
                {
                    ExpandStep(steps[i]);
                }
            }
        }

        /// <summary>
        /// A step is redrawn by refreshing its parent, which also redraws its siblings in order.
        /// The root has no parent, so the whole list is rebuilt instead. BeginUpdate and EndUpdate
        /// batch the redraw.
        /// </summary>
        private void RefreshStep(ConversationStep step)
        {
            ConversationStep parent = step.GetParent();
            treeConversation.BeginUpdate();
            if (parent != null)
                treeConversation.RefreshObject(parent);
            else
                treeConversation.BuildList();
            treeConversation.EndUpdate();
        }

        /// <summary>
        /// Clearing is a Change, so undo brings back every condition along with the rest of the
        /// snapshot.
        /// </summary>
        private void cmiConditionClear_Click(object sender, EventArgs e)
        {
            ConversationStep step = (ConversationStep)treeConversation.SelectedObject;
            if (step != null)
            {
                CaptureUndoState(UndoState.Type.Change, step);
                step.GetConditions().Clear();
                RefreshStep(step);
                SetChanged();
            }
        }

        /// <summary>
        /// Same as clearing conditions, for the action list.
        /// </summary>
        private void cmiActionClear_Click(object sender, EventArgs e)
        {
            ConversationStep step = (ConversationStep)treeConversation.SelectedObject;
            if (step != null)
            {
                CaptureUndoState(UndoState.Type.Change, step);
                step.GetActions().Clear();
                RefreshStep(step);
                SetChanged();
            }
        }

        /// <summary>
        /// Applies the choice made in an inline editor. editMode is read and reset to Change first,
        /// so the next edit defaults to Change whichever branch returns. The editor's Tag carries
        /// InlineEditorData: obj is the entry or collection the cell showed, and selectedIndex is
        /// the index the combo started at.
        /// </summary>
        private void treeQuest_CellEditFinishing(object sender, CellEditEventArgs e)
        {
            EditMode mode = editMode;
            editMode = EditMode.Change;

            ConversationStep step = (ConversationStep)e.RowObject;
            ComboBox combo = (ComboBox)e.Control;

            if (mode == EditMode.Change)
            {
                // A Tag without InlineEditorData was not built as an entry editor, so the edit is
                // dropped and the control hidden.
                if (!(combo.Tag is InlineEditorData))
                {
                    e.Control.Hide();
                    e.Cancel = true;
                    return;
                }

                InlineEditorData data = (InlineEditorData)combo.Tag;

                if (e.Column.Index == 1)
                {
                    // Nothing happens if the selection is unchanged. Index 0 is the remove entry,
                    // and removing only applies when the cell showed an existing condition in
                    // data.obj.
                    if (combo.SelectedIndex != data.selectedIndex)
                    {
                        if (combo.SelectedIndex == 0)
                        {
                            // Remove Condition
                            if (data.obj != null)
                            {
                                CaptureUndoState(UndoState.Type.Change, step);
                                step.GetConditions().Remove((ScriptableCondition)data.obj);
                                SetChanged();
                            }
                        }
                        else
                        {
                            // Edit Condition
                            ScriptableCondition.Type type = (ScriptableCondition.Type)Enum.Parse(typeof(ScriptableCondition.Type), (string)combo.SelectedItem, true);
                            // Any other entry's text is parsed case-insensitively as a condition
                            // type name, and a new condition of that type opens in the editor
                            // dialog. Only LuaScript conditions get the function name list.
                            ScriptableCondition condition = ScriptableCondition.Create(type);

                            if (Editor.SpawnConditionEditor(condition, resourcePath, modName, App.GetLanguage(), condition is ScriptableCondition_LuaScript ? functionNames : null))
                            {
                                // The snapshot is taken only after the dialog returns true, before
                                // the collection changes. The new condition is added when data.obj
                                // is null and otherwise replaces it.
                                CaptureUndoState(UndoState.Type.Change, step);
                                if (data.obj == null)
                                {
                                    step.GetConditions().Add(condition);
                                }
                                else
                                {
                                    step.GetConditions().Replace((ScriptableCondition)data.obj, condition);
                                }
                                SetChanged();
                            }
                        }
                    }
                }
                else if (e.Column.Index == 2)
                {
                    // Same rules as the condition column: no change keeps everything, index 0
                    // removes data.obj, and any other entry names a new action type.
                    if (combo.SelectedIndex != data.selectedIndex)
                    {
                        if (combo.SelectedIndex == 0)
                        {
                            // Remove Action
                            if (data.obj != null)
                            {
                                CaptureUndoState(UndoState.Type.Change, step);
                                step.GetActions().Remove((ScriptableAction)data.obj);
                                SetChanged();
                            }
                        }
                        else
                        {
                            // Edit Action
                            ScriptableAction.Type type = (ScriptableAction.Type)Enum.Parse(typeof(ScriptableAction.Type), (string)combo.SelectedItem, true);
                            ScriptableAction action = ScriptableAction.Create(type);

                            if (Editor.SpawnActionEditor(action, resourcePath, modName, App.GetLanguage(), action is ScriptableAction_LuaScript ? functionNames : null))
                            {
                                CaptureUndoState(UndoState.Type.Change, step);
                                if (data.obj == null)
                                {
                                    step.GetActions().Add(action);
                                }
                                else
                                {
                                    step.GetActions().Replace((ScriptableAction)data.obj, action);
                                }
                                SetChanged();
                            }
                        }
                    }
                }
            }
            else if (mode == EditMode.Edit)
            {
                // In Edit mode the dialog changes the existing condition in place. The snapshot is
                // therefore prepared before the dialog opens and pushed only when the dialog
                // reports a change.
                if (e.Column.Index == 1)
                {
                    // Edit Condition
                    ScriptableCondition condition = ((ScriptableConditionCollection)((InlineEditorData)combo.Tag).obj).GetCondition(combo.SelectedIndex);
                    if (condition != null)
                    {
                        UndoState undoState = PrepareUndoState(UndoState.Type.Change, step);

                        if (Editor.SpawnConditionEditor(condition, resourcePath, modName, App.GetLanguage(), condition is ScriptableCondition_LuaScript ? functionNames : null))
                        {
                            CaptureUndoState(undoState);
                            SetChanged();
                        }
                    }
                }
                else if (e.Column.Index == 2)
                {
                    // Edit Action
                    ScriptableAction action = ((ScriptableActionCollection)((InlineEditorData)combo.Tag).obj).GetAction(combo.SelectedIndex);
                    if (action != null)
                    {
                        UndoState undoState = PrepareUndoState(UndoState.Type.Change, step);

                        if (Editor.SpawnActionEditor(action, resourcePath, modName, App.GetLanguage(), action is ScriptableAction_LuaScript ? functionNames : null))
                        {
                            CaptureUndoState(undoState);
                            SetChanged();
                        }
                    }
                }
            }
            else if (mode == EditMode.Remove)
            {
                // In Remove mode the selected index picks which entry of the collection in Tag to
                // delete. A null result leaves everything as is.
                if (e.Column.Index == 1)
                {
                    // Remove Condition
                    ScriptableConditionCollection collection = (ScriptableConditionCollection)((InlineEditorData)combo.Tag).obj;
                    ScriptableCondition condition = collection.GetCondition(combo.SelectedIndex);
                    if (condition != null)
                    {
                        CaptureUndoState(UndoState.Type.Change, step);
                        collection.Remove(condition);
                        SetChanged();
                    }
                }
                else if (e.Column.Index == 2)
                {
                    // Remove Action
                    ScriptableActionCollection collection = (ScriptableActionCollection)((InlineEditorData)combo.Tag).obj;
                    ScriptableAction action = collection.GetAction(combo.SelectedIndex);
                    if (action != null)
                    {
                        CaptureUndoState(UndoState.Type.Change, step);
                        collection.Remove(action);
                        SetChanged();
                    }
                }
            }
        }

        /// <summary>
        /// The text column shows warnings joined by newlines under a "Warnings (n)" title. For
        /// example, with one warning in each of two languages, Show All Warnings shows both as
        /// Warnings (2), and otherwise only the current language's one as Warnings (1). The other
        /// columns describe their conditions or actions.
        /// </summary>
        private void treeQuest_CellToolTipShowing(object sender, ToolTipShowingEventArgs e)
        {
            ConversationStep step = (ConversationStep)e.Model;
            int n = 0;

            if (step != null)
            {
                if (e.Column == columnText)
                {
                    var errors = step.GetErrors(App.GetLanguage());
                    if (errors != null)
                    {
                        StringBuilder w = new StringBuilder();
                        for (int i = 0; i < errors.Count; i++)
                        {
                            if (miViewShowAllWarnings.Checked || errors[i].language == App.GetLanguage())
                            {
                                if (n > 0)
                                    w.Append('\n');
                                n++;
                                w.Append(String.Format("{0}", errors[i].text));
                            }
                        }
                        if (n > 0)
                        {
                            e.Title = String.Format("Warnings ({0})", n);
                            e.StandardIcon = ToolTipControl.StandardIcons.Warning;
                            e.Text = w.ToString();
                        }
                    }

                    if (n == 0)
                    {
                        // no errors

                        if (step.GetStepType() == ConversationStep.Type.Node)
                        {
                            // With no warnings, the root's tooltip shows its text as the title and
                            // the conversation id. The id is the hash of the root's enUS text in
                            // upper-case hex padded to eight digits, the same value Copy Id puts
                            // on the clipboard.
                            e.Title = step.GetText(App.GetLanguage());
                            e.StandardIcon = ToolTipControl.StandardIcons.Info;
                            e.Text = String.Format("Conversation ID: {0:X8}", FNV1.Hash(step.GetText(Language.enUS), false));
                        }
                    }
                }
                else if (e.Column == columnCondition)
                {
                    e.Title = "Conditions";
                    e.StandardIcon = ToolTipControl.StandardIcons.Info;
                    e.Text = step.GetConditions().GetDescription(App.GetLanguage(), resourcePath, modName, true);
                }
                else if (e.Column == columnAction)
                {
                    e.Title = "Actions";
                    e.StandardIcon = ToolTipControl.StandardIcons.Info;
                    e.Text = step.GetActions().GetDescription(App.GetLanguage(), resourcePath, modName, true);
                }
            }
        }

        /// <summary>
        /// A single condition opens straight in the dialog, with the snapshot pushed only when it
        /// reports a change. With several, Edit mode is set and the condition cell is opened, so
        /// the finishing handler edits whichever entry is picked.
        /// </summary>
        private void cmiConditionEdit_Click(object sender, EventArgs e)
        {
            ConversationStep step = (ConversationStep)treeConversation.SelectedObject;
            if (step != null)
            {
                ScriptableConditionCollection collection = step.GetConditions();
                if (collection.GetCount() == 1)
                {
                    ScriptableCondition condition = collection.GetCondition(0);
                    UndoState undoState = PrepareUndoState(UndoState.Type.Change, step);

                    if (Editor.SpawnConditionEditor(condition, resourcePath, modName, App.GetLanguage(), (condition is ScriptableCondition_LuaScript) ? functionNames : null))
                    {
                        CaptureUndoState(undoState);
                        RefreshStep(step);
                        SetChanged();
                        return;
                    }
                }
                else
                {
                    editMode = EditMode.Edit;
                    treeConversation.EditSubItem(treeConversation.GetItem(treeConversation.SelectedIndex), 1);
                }
            }
        }

        /// <summary>
        /// Same as editing conditions, for the action column.
        /// </summary>
        private void cmiActionEdit_Click(object sender, EventArgs e)
        {
            ConversationStep step = (ConversationStep)treeConversation.SelectedObject;
            if (step != null)
            {
                if (step.GetActions().GetCount() == 1)
                {
                    ScriptableAction action = step.GetActions().GetAction(0);
                    UndoState undoState = PrepareUndoState(UndoState.Type.Change, step);

                    if (Editor.SpawnActionEditor(action, resourcePath, modName, App.GetLanguage(), (action is ScriptableAction_LuaScript) ? functionNames : null))
                    {
                        CaptureUndoState(undoState);
                        RefreshStep(step);
                        SetChanged();
                        return;
                    }
                }
                else
                {
                    editMode = EditMode.Edit;
                    treeConversation.EditSubItem(treeConversation.GetItem(treeConversation.SelectedIndex), 2);
                }
            }
        }

        /// <summary>
        /// Row colors and tooltips read the option when drawn, so a redraw is enough.
        /// </summary>
        private void miViewShowAllWarnings_Click(object sender, EventArgs e)
        {
            treeConversation.Refresh();
        }

        /// <summary>
        /// Typed { and } never reach the box, because Handled stops the character.
        /// </summary>
        private void boxText_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '{' || e.KeyChar == '}')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// A step may move under target only when it is not target itself, target is not inside its
        /// own subtree (which would make it its own ancestor), and target accepts its type.
        /// </summary>
        private bool CanMove(ConversationStep obj, ConversationStep target)
        {
            bool valid = false;

            if (obj == target)
                return false;

            if (!obj.HasChildRecursive(target))
            {
                if (target.CanContain(obj))
                {
                    valid = true;
                }
            }

            return valid;
        }

        /// <summary>
        /// Only the first dragged model is used, since MultiSelect is off. A drop is allowed as a
        /// child of target, or failing that as a sibling within target's parent. The root has no
        /// parent, so only the child case applies to it.
        /// </summary>
        private void treeConversation_ModelCanDrop(object sender, ModelDropEventArgs e)
        {
            ConversationStep source = (ConversationStep)e.SourceModels[0];
            ConversationStep target = (ConversationStep)e.TargetModel;
            ConversationStep targetParent = target.GetParent();

            if (CanMove(source, target))
            {
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                if (source != target && targetParent != null && CanMove(source, targetParent))
                    e.Effect = DragDropEffects.Move;
                else
                    e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Repeats the ModelCanDrop tests to choose the same placement. As a child, the source is
        /// inserted at index 0. As a sibling, it is added through the AddStep overload that takes
        /// target. The Move state is captured before Remove, so undo returns the step to its old
        /// parent and position.
        /// </summary>
        private void treeConversation_ModelDropped(object sender, ModelDropEventArgs e)
        {
            ConversationStep source = (ConversationStep)e.SourceModels[0];
            ConversationStep target = (ConversationStep)e.TargetModel;

            if (CanMove(source, target))
            {
                // move as child
                CaptureUndoState(UndoState.Type.Move, source);

                // Detaches the source from its old parent and redraws that parent before the
                // source is added elsewhere.
                ConversationStep parent = source.GetParent();
                if (parent != null)
                {
                    source.Remove();
                    treeConversation.RefreshObject(parent);
                }

                target.AddStep(source, 0);
                treeConversation.RefreshObject(target);
                SetChanged();
            }
            else
            {
                // ModelCanDrop only allows this path when target has a parent.
                if (source != target)
                {
                    ConversationStep targetParent = target.GetParent();
                    if (CanMove(source, targetParent))
                    {
                        CaptureUndoState(UndoState.Type.Move, source);

                        ConversationStep parent = source.GetParent();
                        if (parent != null)
                        {
                            source.Remove();
                            treeConversation.RefreshObject(parent);
                        }

                        targetParent.AddStep(source, target);
                        treeConversation.RefreshObject(targetParent);
                        SetChanged();
                    }
                }
            }
        }

        /// <summary>
        /// In the tree, the live step goes to lastCopied and its copy goes to the clipboard. Paste
        /// and Paste As Link use the two together.
        /// </summary>
        private void miEditCopy_Click(object sender, EventArgs e)
        {
            if (treeConversation.Focused)
            {
                ConversationStep selected = (ConversationStep)treeConversation.SelectedObject;

                if (selected != null)
                {
                    lastCopied = selected;
                    selected.CopyToClipboard();
                }
            }
            else if (boxText.Focused)
            {
                boxText.Copy();
            }

            UpdateCutCopyPaste();
        }

        /// <summary>
        /// The step is copied, then removed with a Remove undo state. lastCopied is cleared because
        /// the removed step cannot be a link target. The root Node cannot be cut.
        /// </summary>
        private void miEditCut_Click(object sender, EventArgs e)
        {
            if (treeConversation.Focused)
            {
                ConversationStep selected = (ConversationStep)treeConversation.SelectedObject;

                if (selected != null && selected.GetStepType() != ConversationStep.Type.Node)
                {
                    lastCopied = null;

                    ConversationStep parent = selected.GetParent();
                    selected.CopyToClipboard();
                    CaptureUndoState(UndoState.Type.Remove, selected);
                    selected.Remove();
                    if (parent != null)
                        treeConversation.RefreshObject(parent);
                    UpdateCutCopyPaste();
                    SetChanged();
                }

            }
            else if (boxText.Focused)
            {
                boxText.Cut();
            }

            UpdateCutCopyPaste();
        }

        /// <summary>
        /// A Link on the clipboard needs lastCopied to get its target, so without it the paste
        /// stops. A Node is never pasted. Each paste reads a new step from the clipboard, so
        /// repeated pastes give separate steps.
        /// </summary>
        private void miEditPaste_Click(object sender, EventArgs e)
        {
            if (treeConversation.Focused)
            {
                ConversationStep clipboard = ConversationStep.CreateFromClipboard();
                ConversationStep selected = (ConversationStep)treeConversation.SelectedObject;

                if (clipboard != null && clipboard.GetStepType() == ConversationStep.Type.Link && lastCopied == null)
                    return;

                if (clipboard != null && selected != null && clipboard.GetStepType() != ConversationStep.Type.Node)
                {
                    // Each pasted Link is pointed at the target of the same link in lastCopied, so
                    // it refers to the same step the copied link did.
                    PasteLinks(lastCopied, clipboard);
                    // PasteLinks runs first, so a Link is judged by its new target when CanContain
                    // is checked.
                    if (selected.CanContain(clipboard))
                    {
                        CaptureUndoState(UndoState.Type.Add, clipboard);
                        selected.AddStep(clipboard);
                        treeConversation.RefreshObject(selected);
                        ExpandStep(selected);
                        SetChanged();
                    }
                    else
                    {
                        MessageBox.Show("The selected step cannot contain the step on the clipboard.", "Invalid Step", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            else if (boxText.Focused)
            {
                boxText.Paste();
            }
        }

        /// <summary>
        /// Walks the pasted steps beside the copied ones they were read from. A Link inside pasted
        /// steps without a copied one (after a cut) has no target and becomes Generic, as an
        /// invalid link does when a file is read.
        /// </summary>
        private void PasteLinks(ConversationStep copied, ConversationStep pasted)
        {
            // Example: copied step S has children [A, Link to T], and the pasted copy's second
            // child gets target T. A pasted child with no copied counterpart at the same index is
            // paired with null, so a Link there becomes Generic.
            if (pasted.GetStepType() == ConversationStep.Type.Link)
            {
                if (copied != null && copied.GetStepType() == ConversationStep.Type.Link)
                    pasted.SetLink(copied.GetLink());
                else
                    pasted.SetType(ConversationStep.Type.Generic);
            }
            List<ConversationStep> steps = pasted.GetSteps();
            for (int i = 0; i < steps.Count; i++)
            {
                ConversationStep copiedChild = null;
                if (copied != null && i < copied.GetSteps().Count)
                    copiedChild = copied.GetSteps()[i];
                PasteLinks(copiedChild, steps[i]);
            }
        }

        /// <summary>
        /// Continue, Node and Speech on the clipboard produce a new link to lastCopied itself. A
        /// Link on the clipboard is added with lastCopied's target, so it points where the copied
        /// link did. Any other type gets a warning and nothing is added.
        /// </summary>
        private void miEditPasteAsLink_Click(object sender, EventArgs e)
        {
            if (lastCopied == null)
                return;

            ConversationStep clipboard = ConversationStep.CreateFromClipboard();
            ConversationStep selected = (ConversationStep)treeConversation.SelectedObject;

            if (clipboard != null && selected != null)
            {
                ConversationStep.Type type = clipboard.GetStepType();

                if (type == ConversationStep.Type.Continue || type == ConversationStep.Type.Node || type == ConversationStep.Type.Speech)
                {
                    ConversationStep link = ConversationStep.CreateLink(lastCopied);
                    selected.AddStep(link);
                    CaptureUndoState(UndoState.Type.Add, link);
                    treeConversation.RefreshObject(selected);
                    treeConversation.Expand(selected);
                    SetChanged();
                    return;
                }

                if (type == ConversationStep.Type.Link)
                {
                    clipboard.SetLink(lastCopied.GetLink());
                    selected.AddStep(clipboard);
                    CaptureUndoState(UndoState.Type.Add, clipboard);
                    treeConversation.RefreshObject(selected);
                    treeConversation.Expand(selected);
                    SetChanged();
                    return;
                }

                MessageBox.Show("The conversation step on the clipboard cannot be converted to a link!", "Invalid Step", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Opens the resource picker as a read-only quest browser over .qst files for the current
        /// mod.
        /// </summary>
        private void miToolsViewQuests_Click(object sender, EventArgs e)
        {
            FormResourcePicker resourcePicker = new FormResourcePicker(resourcePath, modName, "*.qst", true);
            resourcePicker.SetViewerMode();
            resourcePicker.SetTitle("Quests...");
            resourcePicker.SetAutoExpand();
            resourcePicker.ShowDialog();
        }

        /// <summary>
        /// The dialog starts at the current path, and Cancel keeps it.
        /// </summary>
        private void miToolsSetResourcePath_Click(object sender, EventArgs e)
        {
            dialogResourcePath.SelectedPath = resourcePath;
            if (dialogResourcePath.ShowDialog() == DialogResult.OK)
            {
                resourcePath = dialogResourcePath.SelectedPath;
            }
        }

        /// <summary>
        /// Runs once the window is visible. An empty resource path is filled from the builddir key
        /// of tools.ini in the same documents folder, and then, if still empty, by asking with the
        /// folder dialog. If App already holds a conversation, its tree is shown expanded and its
        /// path is recorded in history.
        /// </summary>
        private void formMain_Shown(object sender, EventArgs e)
        {
            if (resourcePath == "")
            {
                string toolsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/my games/grim dawn/tools.ini";
                if (File.Exists(toolsPath))
                {
                    IniFile toolsFile = new IniFile(toolsPath);
                    resourcePath = toolsFile.Read("Login", "builddir");
                }

                if (resourcePath == "")
                {
                    if (dialogResourcePath.ShowDialog() == DialogResult.OK)
                    {
                        resourcePath = dialogResourcePath.SelectedPath;
                    }
                }
            }

            if (App.IsOpen())
            {
                List<ConversationStep> l = new List<ConversationStep>();
                l.Add(App.GetConversation().GetRoot());
                treeConversation.Objects = l;
                treeConversation.ExpandAll();
                AddToHistory(App.GetPath());
                UpdateOpen();
            }
        }

        /// <summary>
        /// Redraws so the renderers and row formatting pick up the default colors.
        /// </summary>
        private void miViewSetColorsReset_Click(object sender, EventArgs e)
        {
            colorManager.ResetToDefaults();
            treeConversation.Refresh();
        }

        /// <summary>
        /// The dialog opens on the current color. OK stores the new one and redraws the tree.
        /// </summary>
        private void EditColor(ManagedColor color)
        {
            dialogSetColor.Color = colorManager.GetColor(color);
            if (dialogSetColor.ShowDialog() == DialogResult.OK)
            {
                colorManager.SetColor(color, dialogSetColor.Color);
                treeConversation.Refresh();
            }
        }

        /// <summary>
        /// Each Set Colors item passes its own ManagedColor to EditColor.
        /// </summary>
        private void miViewSetColorSpeech_Click(object sender, EventArgs e)
        {
            EditColor(ManagedColor.Speech);
        }

        private void miViewSetColorContinue_Click(object sender, EventArgs e)
        {
            EditColor(ManagedColor.Continue);
        }

        private void miViewSetColorAccept_Click(object sender, EventArgs e)
        {
            EditColor(ManagedColor.Accept);
        }

        private void miViewSetColorDecline_Click(object sender, EventArgs e)
        {
            EditColor(ManagedColor.Decline);
        }

        private void miViewSetColorEnd_Click(object sender, EventArgs e)
        {
            EditColor(ManagedColor.End);
        }

        private void miViewSetColorGeneric_Click(object sender, EventArgs e)
        {
            EditColor(ManagedColor.Generic);
        }

        private void miViewSetColorLink_Click(object sender, EventArgs e)
        {
            EditColor(ManagedColor.Link);
        }

        private void miViewSetColorCondition_Click(object sender, EventArgs e)
        {
            EditColor(ManagedColor.Condition);
        }

        private void miViewSetColorAction_Click(object sender, EventArgs e)
        {
            EditColor(ManagedColor.Action);
        }

        private void miViewSetColorObjective_Click(object sender, EventArgs e)
        {
            EditColor(ManagedColor.Objective);
        }

        private void miViewSetColorReward_Click(object sender, EventArgs e)
        {
            EditColor(ManagedColor.Reward);
        }

        private void miViewSetColorWarning_Click(object sender, EventArgs e)
        {
            EditColor(ManagedColor.Warning);
        }

        /// <summary>
        /// UpdateSelected refreshes the AND/OR check marks after the change.
        /// </summary>
        private void cmiConditionSetOperatorOr_Click(object sender, EventArgs e)
        {
            ConversationStep step = (ConversationStep)treeConversation.SelectedObject;
            if (step != null)
            {
                CaptureUndoState(UndoState.Type.Change, step);
                step.GetConditions().SetOperator(ScriptableConditionOperator.Or);
                UpdateSelected();
                RefreshStep(step);
                SetChanged();
            }
        }

        /// <summary>
        /// Handles both the context item and the Conversation menu item. Both check marks are set
        /// from the step's bits after toggling. The root has no parent, so a change to it rebuilds
        /// the whole list.
        /// </summary>
        private void cmiStepOnceOnly_Click(object sender, EventArgs e)
        {
            ConversationStep step = (ConversationStep)treeConversation.SelectedObject;
            if (step != null)
            {
                CaptureUndoState(UndoState.Type.Change, step);
                step.ToggleFlag(ConversationStep.Flag.OnceOnly);
                cmiStepOnceOnly.Checked = (step.GetFlags() & ConversationStep.Flag.OnceOnly) != 0;
                miConversationOnceOnly.Checked = cmiStepOnceOnly.Checked;
                ConversationStep parent = step.GetParent();
                if (parent != null)
                {
                    treeConversation.RefreshObject(parent);
                }
                else
                {
                    treeConversation.BuildList();
                }
                SetChanged();
            }
        }

        /// <summary>
        /// Same pattern as Once Only, for the AlwaysShow bit.
        /// </summary>
        private void cmiStepAlwaysShow_Click(object sender, EventArgs e)
        {
            ConversationStep step = (ConversationStep)treeConversation.SelectedObject;
            if (step != null)
            {
                CaptureUndoState(UndoState.Type.Change, step);
                step.ToggleFlag(ConversationStep.Flag.AlwaysShow);
                cmiStepAlwaysShow.Checked = (step.GetFlags() & ConversationStep.Flag.AlwaysShow) != 0;
                miConversationAlwaysShow.Checked = cmiStepAlwaysShow.Checked;
                ConversationStep parent = step.GetParent();
                if (parent != null)
                {
                    treeConversation.RefreshObject(parent);
                }
                else
                {
                    treeConversation.BuildList();
                }
                SetChanged();
            }
        }

        /// <summary>
        /// Shows the file that holds the chosen function and scrolls its definition into view,
        /// using the viewer's location as a character index into that text. SelectedIndex is -1
        /// after the combo is refilled, and a name the viewer cannot find leaves the box unchanged.
        /// </summary>
        private void comboScriptFunction_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboScriptFunction.SelectedIndex != -1)
            {
                ScriptViewer.FunctionInfo info = scriptViewer.GetFunctionInfo(modName, (string)comboScriptFunction.SelectedItem);
                if (info != null)
                {
                    boxScriptFunction.Text = scriptViewer.GetScript(modName, info.file);
                    boxScriptFunction.SelectionStart = info.location;
                    boxScriptFunction.ScrollToCaret();
                }
            }
        }

        /// <summary>
        /// A single condition is removed at once. With several, Remove mode is set and the
        /// condition cell is opened, so the finishing handler deletes whichever entry is picked.
        /// </summary>
        private void cmiConditionRemove_Click(object sender, EventArgs e)
        {
            ConversationStep step = (ConversationStep)treeConversation.SelectedObject;
            if (step != null)
            {
                ScriptableConditionCollection collection = step.GetConditions();
                if (collection.GetCount() == 1)
                {
                    CaptureUndoState(UndoState.Type.Change, step);
                    collection.Clear();
                    RefreshStep(step);
                    SetChanged();
                }
                else
                {
                    editMode = EditMode.Remove;
                    treeConversation.EditSubItem(treeConversation.GetItem(treeConversation.SelectedIndex), 1);
                }
            }
        }

        /// <summary>
        /// Same as removing conditions, for the action column.
        /// </summary>
        private void cmiActionRemove_Click(object sender, EventArgs e)
        {
            ConversationStep step = (ConversationStep)treeConversation.SelectedObject;
            if (step != null)
            {
                ScriptableActionCollection collection = step.GetActions();
                if (collection.GetCount() == 1)
                {
                    CaptureUndoState(UndoState.Type.Change, step);
                    collection.Clear();
                    RefreshStep(step);
                    SetChanged();
                }
                else
                {
                    editMode = EditMode.Remove;
                    treeConversation.EditSubItem(treeConversation.GetItem(treeConversation.SelectedIndex), 2);
                }
            }
        }

        /// <summary>
        /// Mirror of the OR handler.
        /// </summary>
        private void cmiConditionSetOperatorAnd_Click(object sender, EventArgs e)
        {
            ConversationStep step = (ConversationStep)treeConversation.SelectedObject;
            if (step != null)
            {
                CaptureUndoState(UndoState.Type.Change, step);
                step.GetConditions().SetOperator(ScriptableConditionOperator.And);
                UpdateSelected();
                RefreshStep(step);
                SetChanged();
            }
        }

        /// <summary>
        /// TextChanged fires both for typing and for code that sets boxText.Text. Only typing, a
        /// spelling fix and the box's own undo and redo write back: editorKeyPressed is set in
        /// KeyDown, FixSpelling and the Undo and Redo handlers, and cleared here. suspendEditorUpdates
        /// keeps the refresh started by ApplyText from reloading the box through UpdateSelected and
        /// UpdateEditor, which would replace the text and move the caret mid-typing.
        /// </summary>
        private void boxText_TextChanged(object sender, EventArgs e)
        {
            // Spell checking runs on every change, including text loaded by UpdateEditor.
            UpdateSpellChecking();

            if (!editorKeyPressed)
                return;

            suspendEditorUpdates = true;
            ApplyText();
            suspendEditorUpdates = false;
            editorKeyPressed = false;
        }

        /// <summary>
        /// Only enUS text is checked, and only while the option is on.
        /// </summary>
        private void UpdateSpellChecking()
        {
            if (!miOptionsCheckSpelling.Checked)
                return;

            if (App.GetLanguage() != Language.enUS)
                return;

            spellChecker.Check(boxText);
        }

        /// <summary>
        /// Only ASCII letters count, so a word ends at any other character: "don't" is read as
        /// "don" and "t".
        /// </summary>
        private bool IsLetter(char c)
        {
            return (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z');
        }

        /// <summary>
        /// The Tag holds the word. Checking runs again so the word is no longer marked.
        /// </summary>
        private void AddWordToDictionary(object sender, EventArgs e)
        {
            ToolStripItem item = (ToolStripItem)sender;

            if (item.Tag != null)
            {
                spellChecker.AddToDictionary((string)item.Tag);
                UpdateSpellChecking();
            }
        }

        /// <summary>
        /// The item's Tag is a Point holding the word's start and length. For example, "teh cat"
        /// with suggestion "the" removes 3 characters at 0 and inserts "the" there.
        /// editorKeyPressed makes the new text write back to the step.
        /// </summary>
        private void FixSpelling(object sender, EventArgs e)
        {
            int selectedPos = boxText.SelectionStart;
            ToolStripItem item = (ToolStripItem)sender;

            if (item.Tag != null)
            {
                Point index = (Point)item.Tag;

                string text = boxText.Text;
                text = text.Remove(index.X, index.Y);
                text = text.Insert(index.X, item.Text);
                editorKeyPressed = true;
                boxText.Text = text;
            }

            // The caret goes back to its old index, without adjusting for any change in length.
            boxText.SelectionStart = selectedPos;
        }

        /// <summary>
        /// Builds the spelling menu for a right-click on a misspelled word. Every right-click first
        /// clears ContextMenuStrip, so only a misspelled word gets a menu.
        /// </summary>
        private void boxText_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                boxText.ContextMenuStrip = null;
                int index = boxText.GetCharIndexFromPosition(e.Location);

                int start = index;
                int end = index;

                // Only a click on a letter starts a word. start and end walk outward to the first
                // non-letters, leaving start one before the word and end one past it.
                if (index < boxText.Text.Length && IsLetter(boxText.Text[index]))
                {
                    while (start >= 0)
                    {
                        if (!IsLetter(boxText.Text[start]))
                            break;
                        start--;
                    }

                    while (end < boxText.Text.Length)
                    {
                        if (!IsLetter(boxText.Text[end]))
                            break;
                        end++;
                    }

                    if (end > start)
                    {
                        // Example: in "a cat", a click at index 3 stops start at 1 (the space) and
                        // end at 5 (the length), giving Substring(2, 3) = "cat".
                        string word = boxText.Text.Substring(start + 1, end - start - 1);

                        if (!spellChecker.Check(word))
                        {
                            menuSpellcheck.Items.Clear();

                            List<string> suggestions = spellChecker.GetSuggestions(word);

                            if (suggestions == null || suggestions.Count == 0)
                            {
                                menuSpellcheck.Items.Add("<No Suggestions>");
                            }
                            else
                            {
                                for (int i = 0; i < suggestions.Count; i++)
                                {
                                    ToolStripItem item = menuSpellcheck.Items.Add(suggestions[i]);
                                    item.Click += FixSpelling;
                                    item.Tag = new Point(start + 1, end - start - 1);
                                }
                            }

                            // Add To Dictionary always follows the suggestions. The "<No
                            // Suggestions>" entry has no handler.
                            menuSpellcheck.Items.Add("-");
                            ToolStripItem dictionaryItem = menuSpellcheck.Items.Add("Add To Dictionary");
                            dictionaryItem.Tag = word;
                            dictionaryItem.Click += AddWordToDictionary;

                            boxText.ContextMenuStrip = menuSpellcheck;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only removals come back from the dialog, so words are dropped from the dictionary and
        /// the text is checked again.
        /// </summary>
        private void miToolsDictionary_Click(object sender, EventArgs e)
        {
            FormDictionary fd = new FormDictionary(spellChecker.GetCustomDictionary());
            if (fd.ShowDialog() == DialogResult.OK)
            {
                spellChecker.RemoveFromDictionary(fd.GetRemovedWords());
                UpdateSpellChecking();
            }
        }

        /// <summary>
        /// Double-click adds the usual next step: a Speech under a Node or Continue, and a Continue
        /// under a Speech. Other types are ignored. The child gets empty text and an Add undo state
        /// like the menu commands.
        /// </summary>
        private void treeConversation_DoubleClick(object sender, EventArgs e)
        {
            ConversationStep step = (ConversationStep)treeConversation.SelectedObject;
            if (step != null)
            {
                ConversationStep.Type type = step.GetStepType();

                if (type == ConversationStep.Type.Node || type == ConversationStep.Type.Continue)
                {
                    ConversationStep child = ConversationStep.CreateSpeech(App.GetLanguage(), "");
                    CaptureUndoState(UndoState.Type.Add, child);
                    step.AddStep(child);
                    treeConversation.Expand(step);
                    treeConversation.RefreshObject(step);
                    SetChanged();
                }
                else if (type == ConversationStep.Type.Speech)
                {
                    ConversationStep child = ConversationStep.CreateContinue(App.GetLanguage(), "");
                    CaptureUndoState(UndoState.Type.Add, child);
                    step.AddStep(child);
                    treeConversation.Expand(step);
                    treeConversation.RefreshObject(step);
                    SetChanged();
                }
            }
        }

        /// <summary>
        /// The test dialog gets the open conversation and runs modally.
        /// </summary>
        private void miConversationTest_Click(object sender, EventArgs e)
        {
            formTestConversation test = new formTestConversation(App.GetConversation());
            test.ShowDialog();
        }

        /// <summary>
        /// On any exception the user is told and the item is disabled for the rest of the session.
        /// </summary>
        private void miToolsSetFileAssociation_Click(object sender, EventArgs e)
        {
            try
            {
                // throws exception when not running as administrator 
                FileAssociation.Associate(".cnv", "ConversationEditor.cnv", "Grim Dawn CNV File", Application.ExecutablePath + ",1", Application.ExecutablePath);
                MessageBox.Show("File association set for .CNV");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Setting file associations requires the application to be run as administrator!");
                miToolsSetFileAssociation.Enabled = false;
            }
        }

        private void cmiStepUnimportant_Click(object sender, EventArgs e)
        {
            ConversationStep step = (ConversationStep)treeConversation.SelectedObject;
            if (step != null)
            {
                CaptureUndoState(UndoState.Type.Change, step);
                step.ToggleFlag(ConversationStep.Flag.Unimportant);
                cmiStepUnimportant.Checked = (step.GetFlags() & ConversationStep.Flag.Unimportant) != 0;
                miConversationUnimportant.Checked = cmiStepUnimportant.Checked;
                ConversationStep parent = step.GetParent();
                if (parent != null)
                {
                    treeConversation.RefreshObject(parent);
                }
                else
                {
                    treeConversation.BuildList();
                }
                SetChanged();
            }
        }

        /// <summary>
        /// Whether edit commands act on the tree or the box depends on focus, so they are
        /// recomputed on every enter and leave of either control.
        /// </summary>
        private void boxText_Enter(object sender, EventArgs e)
        {
            UpdateCutCopyPaste();
        }

        private void boxText_Leave(object sender, EventArgs e)
        {
            UpdateCutCopyPaste();
        }

        private void treeConversation_Enter(object sender, EventArgs e)
        {
            UpdateCutCopyPaste();
        }

        private void treeConversation_Leave(object sender, EventArgs e)
        {
            UpdateCutCopyPaste();
        }

        /// <summary>
        /// Turns the hint tooltip on or off as a whole.
        /// </summary>
        private void UpdateHints()
        {
            toolTip.Active = miViewHints.Checked;
        }

        /// <summary>
        /// Hints has no CheckOnClick, so this handler flips Checked itself.
        /// </summary>
        private void miViewHints_Click(object sender, EventArgs e)
        {
            miViewHints.Checked = !miViewHints.Checked;
            UpdateHints();
        }

        /// <summary>
        /// CheckOnClick has already flipped Checked by the time Click runs. Turning checking off
        /// reassigns the text through an empty string, rebuilding it without the formatting earlier
        /// checks left; neither assignment counts as typing. The caret position is saved around that.
        /// </summary>
        private void miOptionsCheckSpelling_Click(object sender, EventArgs e)
        {
            if (!miOptionsCheckSpelling.Checked)
            {
                int pos = boxText.SelectionStart;
                string text = boxText.Text;
                editorKeyPressed = false;
                boxText.Text = "";
                boxText.Text = text;
                boxText.SelectionStart = pos;
            }
            else
            {
                UpdateSpellChecking();
            }
        }

        private void boxText_KeyDown(object sender, KeyEventArgs e)
        {
            editorKeyPressed = true;
        }

        /// <summary>
        /// Relies on UpdateSelected enabling it only for a Speech step, since the selection is used
        /// without a null check. The picker lists .wav resources and opens on the current audio
        /// file, and OK stores the chosen resource path.
        /// </summary>
        private void cmiStepSetVoiceover_Click(object sender, EventArgs e)
        {
            ConversationStep step = (ConversationStep)treeConversation.SelectedObject;

            FormResourcePicker fm = new FormResourcePicker(resourcePath, modName, "*.wav", true);
            fm.SetTitle("Set Voiceover...");
            fm.SetSelected(step.GetAudioFile());
            if (fm.ShowDialog() == DialogResult.OK)
            {
                step.SetAudioFile(fm.GetResourcePath());
                SetChanged();
            }
        }

        /// <summary>
        /// Same precondition as Set Voiceover. It writes an empty file name and redraws the row.
        /// </summary>
        private void cmiStepClearVoiceover_Click(object sender, EventArgs e)
        {
            ConversationStep step = (ConversationStep)treeConversation.SelectedObject;

            step.SetAudioFile("");
            RefreshStep(step);
            SetChanged();
        }

        /// <summary>
        /// Conversation-menu twin of the context Set Voiceover item, with the same Speech-only
        /// precondition.
        /// </summary>
        private void miConversationSetVoiceover_Click(object sender, EventArgs e)
        {
            ConversationStep step = (ConversationStep)treeConversation.SelectedObject;

            FormResourcePicker fm = new FormResourcePicker(resourcePath, modName, "*.wav", true);
            fm.SetTitle("Set Voiceover...");
            fm.SetSelected(step.GetAudioFile());
            if (fm.ShowDialog() == DialogResult.OK)
            {
                step.SetAudioFile(fm.GetResourcePath());
                SetChanged();
            }
        }

        /// <summary>
        /// Puts the root's id on the clipboard as upper-case hex padded to eight digits, matching
        /// the root's tooltip.
        /// </summary>
        private void cmiCopyId_Click(object sender, EventArgs e)
        {
            Conversation conv = App.GetConversation();
            if (conv != null)
            {
                Clipboard.SetText(FNV1.Hash(conv.GetRoot().GetText(Language.enUS), false).ToString("X8"));
            }
        }

        /// <summary>
        /// The first entry maps to an empty modName, and any other entry's text is the mod folder
        /// name. The function names and the script viewer combo are refilled for that mod, and the
        /// shown script is cleared. This also runs during FormMain_Load when entries are selected.
        /// </summary>
        private void tbMod_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tbMod.Text == "Grim Dawn")
            {
                modName = "";
            }
            else
            {
                modName = tbMod.Text;
            }

            List<string> names = scriptViewer.GetFunctionNames(modName);
            functionNames = names.ToArray();
            comboScriptFunction.Items.Clear();
            comboScriptFunction.Items.AddRange(functionNames);
            boxScriptFunction.Clear();
        }
    }
}

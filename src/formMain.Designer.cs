namespace ConversationEditor
{
    partial class formMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formMain));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.miFile = new System.Windows.Forms.ToolStripMenuItem();
            this.miFileNew = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.miFileQuestWizard = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.miFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.miFileOpenRecent = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.miFileSave = new System.Windows.Forms.ToolStripMenuItem();
            this.miFileSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.miFileClose = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.miFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.miEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.miEditUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.miEditRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.miEditCut = new System.Windows.Forms.ToolStripMenuItem();
            this.miEditCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.miEditPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.miEditPasteAsLink = new System.Windows.Forms.ToolStripMenuItem();
            this.miView = new System.Windows.Forms.ToolStripMenuItem();
            this.miViewSetColors = new System.Windows.Forms.ToolStripMenuItem();
            this.miViewSetColorSpeech = new System.Windows.Forms.ToolStripMenuItem();
            this.miViewSetColorContinue = new System.Windows.Forms.ToolStripMenuItem();
            this.miViewSetColorAccept = new System.Windows.Forms.ToolStripMenuItem();
            this.miViewSetColorDecline = new System.Windows.Forms.ToolStripMenuItem();
            this.miViewSetColorEnd = new System.Windows.Forms.ToolStripMenuItem();
            this.miViewSetColorGeneric = new System.Windows.Forms.ToolStripMenuItem();
            this.miViewSetColorLink = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem16 = new System.Windows.Forms.ToolStripSeparator();
            this.miViewSetColorCondition = new System.Windows.Forms.ToolStripMenuItem();
            this.miViewSetColorAction = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem22 = new System.Windows.Forms.ToolStripSeparator();
            this.miViewSetColorObjective = new System.Windows.Forms.ToolStripMenuItem();
            this.miViewSetColorReward = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem17 = new System.Windows.Forms.ToolStripSeparator();
            this.miViewSetColorWarning = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem21 = new System.Windows.Forms.ToolStripSeparator();
            this.miViewSetColorsReset = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem15 = new System.Windows.Forms.ToolStripSeparator();
            this.miViewHints = new System.Windows.Forms.ToolStripMenuItem();
            this.miViewShowAllWarnings = new System.Windows.Forms.ToolStripMenuItem();
            this.miConversation = new System.Windows.Forms.ToolStripMenuItem();
            this.miConversationTest = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem25 = new System.Windows.Forms.ToolStripSeparator();
            this.miConversationAddSpeech = new System.Windows.Forms.ToolStripMenuItem();
            this.miConversationAddRandom = new System.Windows.Forms.ToolStripMenuItem();
            this.miConversationAddContinue = new System.Windows.Forms.ToolStripMenuItem();
            this.miConversationAddAccept = new System.Windows.Forms.ToolStripMenuItem();
            this.miConversationAddDecline = new System.Windows.Forms.ToolStripMenuItem();
            this.miConversationAddEndConversation = new System.Windows.Forms.ToolStripMenuItem();
            this.miConversationAddGeneric = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.miConversationDeleteSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.miConversationChangeType = new System.Windows.Forms.ToolStripMenuItem();
            this.miConversationChangeTypeSpeech = new System.Windows.Forms.ToolStripMenuItem();
            this.miConversationChangeTypeRandom = new System.Windows.Forms.ToolStripMenuItem();
            this.miConversationChangeTypeContinue = new System.Windows.Forms.ToolStripMenuItem();
            this.miConversationChangeTypeAccept = new System.Windows.Forms.ToolStripMenuItem();
            this.miConversationChangeTypeDecline = new System.Windows.Forms.ToolStripMenuItem();
            this.miConversationChangeTypeEndConversation = new System.Windows.Forms.ToolStripMenuItem();
            this.miConversationChangeTypeGeneric = new System.Windows.Forms.ToolStripMenuItem();
            this.miConversationChangeFlags = new System.Windows.Forms.ToolStripMenuItem();
            this.miConversationOnceOnly = new System.Windows.Forms.ToolStripMenuItem();
            this.miConversationAlwaysShow = new System.Windows.Forms.ToolStripMenuItem();
            this.miConversationUnimportant = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem28 = new System.Windows.Forms.ToolStripSeparator();
            this.miConversationSetVoiceover = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripSeparator();
            this.miConversationMoveUp = new System.Windows.Forms.ToolStripMenuItem();
            this.miConversationMoveDown = new System.Windows.Forms.ToolStripMenuItem();
            this.miOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.miOptionsCheckSpelling = new System.Windows.Forms.ToolStripMenuItem();
            this.miTools = new System.Windows.Forms.ToolStripMenuItem();
            this.miToolsSetResourcePath = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem23 = new System.Windows.Forms.ToolStripSeparator();
            this.miToolsViewQuests = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem20 = new System.Windows.Forms.ToolStripSeparator();
            this.miToolLocalizationManager = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.miToolsDictionary = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem26 = new System.Windows.Forms.ToolStripSeparator();
            this.miToolsSetFileAssociation = new System.Windows.Forms.ToolStripMenuItem();
            this.miHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.miHelpOnlineHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.miHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.tbNew = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tbOpen = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tbSave = new System.Windows.Forms.ToolStripButton();
            this.tbSaveAs = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tbUndo = new System.Windows.Forms.ToolStripButton();
            this.tbRedo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tbAddSpeech = new System.Windows.Forms.ToolStripButton();
            this.tbAddRandom = new System.Windows.Forms.ToolStripButton();
            this.tbAddContinue = new System.Windows.Forms.ToolStripButton();
            this.tbAddAccept = new System.Windows.Forms.ToolStripButton();
            this.tbAddDecline = new System.Windows.Forms.ToolStripButton();
            this.tbAddEndConversation = new System.Windows.Forms.ToolStripButton();
            this.tbAddGeneric = new System.Windows.Forms.ToolStripButton();
            this.tbDeleteSelected = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tbMoveUp = new System.Windows.Forms.ToolStripButton();
            this.tbMoveDown = new System.Windows.Forms.ToolStripButton();
            this.tbMod = new System.Windows.Forms.ToolStripComboBox();
            this.comboLanguage = new System.Windows.Forms.ToolStripComboBox();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.labelStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeConversation = new BrightIdeasSoftware.TreeListView();
            this.columnText = new BrightIdeasSoftware.OLVColumn();
            this.columnCondition = new BrightIdeasSoftware.OLVColumn();
            this.columnAction = new BrightIdeasSoftware.OLVColumn();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.boxText = new System.Windows.Forms.RichTextBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.menuStep = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmiStepAddSpeech = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiStepAddRandom = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiStepAddContinue = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiStepAddAccept = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiStepAddDecline = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiStepAddEndConversation = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiStepAddGeneric = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripSeparator();
            this.cmiStepDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
            this.cmiStepChangeType = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiStepChangeTypeSpeech = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiStepChangeTypeRandom = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiStepChangeTypeContinue = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiStepChangeTypeAccept = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiStepChangeTypeDecline = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiStepChangeTypeEndConversation = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiStepChangeTypeGeneric = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiStepChangeFlags = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiStepOnceOnly = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiStepAlwaysShow = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiStepUnimportant = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem27 = new System.Windows.Forms.ToolStripSeparator();
            this.cmiStepSetVoiceover = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiStepClearVoiceover = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripSeparator();
            this.cmiStepMoveUp = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiStepMoveDown = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripSeparator();
            this.cmiCut = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiPasteAsLink = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem29 = new System.Windows.Forms.ToolStripSeparator();
            this.cmiCopyId = new System.Windows.Forms.ToolStripMenuItem();
            this.openDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveDialog = new System.Windows.Forms.SaveFileDialog();
            this.menuCondition = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmiConditionEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiConditionRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem18 = new System.Windows.Forms.ToolStripSeparator();
            this.cmiConditionClear = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem24 = new System.Windows.Forms.ToolStripSeparator();
            this.cmiConditionSetOperator = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiConditionSetOperatorAnd = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiConditionSetOperatorOr = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAction = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmiActionEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiActionRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem19 = new System.Windows.Forms.ToolStripSeparator();
            this.cmiActionClear = new System.Windows.Forms.ToolStripMenuItem();
            this.dialogResourcePath = new System.Windows.Forms.FolderBrowserDialog();
            this.dialogSetColor = new System.Windows.Forms.ColorDialog();
            this.menuSpellcheck = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.comboScriptFunction = new System.Windows.Forms.ComboBox();
            this.boxScriptFunction = new System.Windows.Forms.RichTextBox();
            this.menuStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeConversation)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.menuStep.SuspendLayout();
            this.menuCondition.SuspendLayout();
            this.menuAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miFile,
            this.miEdit,
            this.miView,
            this.miConversation,
            this.miOptions,
            this.miTools,
            this.miHelp});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(779, 24);
            this.menuStrip.TabIndex = 1;
            // 
            // miFile
            // 
            this.miFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miFileNew,
            this.toolStripMenuItem8,
            this.miFileQuestWizard,
            this.toolStripMenuItem1,
            this.miFileOpen,
            this.miFileOpenRecent,
            this.toolStripMenuItem2,
            this.miFileSave,
            this.miFileSaveAs,
            this.toolStripMenuItem3,
            this.miFileClose,
            this.toolStripMenuItem6,
            this.miFileExit});
            this.miFile.Name = "miFile";
            this.miFile.Size = new System.Drawing.Size(37, 20);
            this.miFile.Text = "File";
            // 
            // miFileNew
            // 
            this.miFileNew.Image = ((System.Drawing.Image)(resources.GetObject("miFileNew.Image")));
            this.miFileNew.Name = "miFileNew";
            this.miFileNew.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N;
            this.miFileNew.Size = new System.Drawing.Size(228, 22);
            this.miFileNew.Text = "New Conversation";
            this.miFileNew.Click += new System.EventHandler(this.miFileNew_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(225, 6);
            // 
            // miFileQuestWizard
            // 
            this.miFileQuestWizard.Image = ((System.Drawing.Image)(resources.GetObject("miFileQuestWizard.Image")));
            this.miFileQuestWizard.Name = "miFileQuestWizard";
            this.miFileQuestWizard.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W;
            this.miFileQuestWizard.Size = new System.Drawing.Size(228, 22);
            this.miFileQuestWizard.Text = "Conversation Wizard";
            this.miFileQuestWizard.Click += new System.EventHandler(this.miFileQuestWizard_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(225, 6);
            // 
            // miFileOpen
            // 
            this.miFileOpen.Image = ((System.Drawing.Image)(resources.GetObject("miFileOpen.Image")));
            this.miFileOpen.Name = "miFileOpen";
            this.miFileOpen.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O;
            this.miFileOpen.Size = new System.Drawing.Size(228, 22);
            this.miFileOpen.Text = "Open";
            this.miFileOpen.Click += new System.EventHandler(this.miFileOpen_Click);
            // 
            // miFileOpenRecent
            // 
            this.miFileOpenRecent.Enabled = false;
            this.miFileOpenRecent.Name = "miFileOpenRecent";
            this.miFileOpenRecent.Size = new System.Drawing.Size(228, 22);
            this.miFileOpenRecent.Text = "Open Recent";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(225, 6);
            // 
            // miFileSave
            // 
            this.miFileSave.Enabled = false;
            this.miFileSave.Image = ((System.Drawing.Image)(resources.GetObject("miFileSave.Image")));
            this.miFileSave.Name = "miFileSave";
            this.miFileSave.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
            this.miFileSave.Size = new System.Drawing.Size(228, 22);
            this.miFileSave.Text = "Save";
            this.miFileSave.Click += new System.EventHandler(this.miFileSave_Click);
            // 
            // miFileSaveAs
            // 
            this.miFileSaveAs.Enabled = false;
            this.miFileSaveAs.Image = ((System.Drawing.Image)(resources.GetObject("miFileSaveAs.Image")));
            this.miFileSaveAs.Name = "miFileSaveAs";
            this.miFileSaveAs.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.S;
            this.miFileSaveAs.Size = new System.Drawing.Size(228, 22);
            this.miFileSaveAs.Text = "Save As...";
            this.miFileSaveAs.Click += new System.EventHandler(this.miFileSaveAs_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(225, 6);
            // 
            // miFileClose
            // 
            this.miFileClose.Enabled = false;
            this.miFileClose.Name = "miFileClose";
            this.miFileClose.Size = new System.Drawing.Size(228, 22);
            this.miFileClose.Text = "Close";
            this.miFileClose.Click += new System.EventHandler(this.miFileClose_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(225, 6);
            // 
            // miFileExit
            // 
            this.miFileExit.Name = "miFileExit";
            this.miFileExit.Size = new System.Drawing.Size(228, 22);
            this.miFileExit.Text = "Exit";
            this.miFileExit.Click += new System.EventHandler(this.miFileExit_Click);
            // 
            // miEdit
            // 
            this.miEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miEditUndo,
            this.miEditRedo,
            this.toolStripMenuItem5,
            this.miEditCut,
            this.miEditCopy,
            this.miEditPaste,
            this.miEditPasteAsLink});
            this.miEdit.Name = "miEdit";
            this.miEdit.Size = new System.Drawing.Size(39, 20);
            this.miEdit.Text = "Edit";
            // 
            // miEditUndo
            // 
            this.miEditUndo.Enabled = false;
            this.miEditUndo.Image = ((System.Drawing.Image)(resources.GetObject("miEditUndo.Image")));
            this.miEditUndo.Name = "miEditUndo";
            this.miEditUndo.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z;
            this.miEditUndo.Size = new System.Drawing.Size(183, 22);
            this.miEditUndo.Text = "Undo";
            this.miEditUndo.Click += new System.EventHandler(this.miEditUndo_Click);
            // 
            // miEditRedo
            // 
            this.miEditRedo.Enabled = false;
            this.miEditRedo.Image = ((System.Drawing.Image)(resources.GetObject("miEditRedo.Image")));
            this.miEditRedo.Name = "miEditRedo";
            this.miEditRedo.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y;
            this.miEditRedo.Size = new System.Drawing.Size(183, 22);
            this.miEditRedo.Text = "Redo";
            this.miEditRedo.Click += new System.EventHandler(this.miEditRedo_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(180, 6);
            // 
            // miEditCut
            // 
            this.miEditCut.Enabled = false;
            this.miEditCut.Image = ((System.Drawing.Image)(resources.GetObject("miEditCut.Image")));
            this.miEditCut.Name = "miEditCut";
            this.miEditCut.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X;
            this.miEditCut.Size = new System.Drawing.Size(183, 22);
            this.miEditCut.Text = "Cut";
            this.miEditCut.Click += new System.EventHandler(this.miEditCut_Click);
            // 
            // miEditCopy
            // 
            this.miEditCopy.Enabled = false;
            this.miEditCopy.Image = ((System.Drawing.Image)(resources.GetObject("miEditCopy.Image")));
            this.miEditCopy.Name = "miEditCopy";
            this.miEditCopy.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C;
            this.miEditCopy.Size = new System.Drawing.Size(183, 22);
            this.miEditCopy.Text = "Copy";
            this.miEditCopy.Click += new System.EventHandler(this.miEditCopy_Click);
            // 
            // miEditPaste
            // 
            this.miEditPaste.Enabled = false;
            this.miEditPaste.Image = ((System.Drawing.Image)(resources.GetObject("miEditPaste.Image")));
            this.miEditPaste.Name = "miEditPaste";
            this.miEditPaste.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V;
            this.miEditPaste.Size = new System.Drawing.Size(183, 22);
            this.miEditPaste.Text = "Paste";
            this.miEditPaste.Click += new System.EventHandler(this.miEditPaste_Click);
            // 
            // miEditPasteAsLink
            // 
            this.miEditPasteAsLink.Enabled = false;
            this.miEditPasteAsLink.Name = "miEditPasteAsLink";
            this.miEditPasteAsLink.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L;
            this.miEditPasteAsLink.Size = new System.Drawing.Size(183, 22);
            this.miEditPasteAsLink.Text = "Paste As Link";
            this.miEditPasteAsLink.Click += new System.EventHandler(this.miEditPasteAsLink_Click);
            // 
            // miView
            // 
            this.miView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miViewSetColors,
            this.toolStripMenuItem15,
            this.miViewHints,
            this.miViewShowAllWarnings});
            this.miView.Name = "miView";
            this.miView.Size = new System.Drawing.Size(44, 20);
            this.miView.Text = "View";
            // 
            // miViewSetColors
            // 
            this.miViewSetColors.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miViewSetColorSpeech,
            this.miViewSetColorContinue,
            this.miViewSetColorAccept,
            this.miViewSetColorDecline,
            this.miViewSetColorEnd,
            this.miViewSetColorGeneric,
            this.miViewSetColorLink,
            this.toolStripMenuItem16,
            this.miViewSetColorCondition,
            this.miViewSetColorAction,
            this.toolStripMenuItem22,
            this.miViewSetColorObjective,
            this.miViewSetColorReward,
            this.toolStripMenuItem17,
            this.miViewSetColorWarning,
            this.toolStripMenuItem21,
            this.miViewSetColorsReset});
            this.miViewSetColors.Name = "miViewSetColors";
            this.miViewSetColors.Size = new System.Drawing.Size(173, 22);
            this.miViewSetColors.Text = "Set Colors";
            // 
            // miViewSetColorSpeech
            // 
            this.miViewSetColorSpeech.Name = "miViewSetColorSpeech";
            this.miViewSetColorSpeech.Size = new System.Drawing.Size(167, 22);
            this.miViewSetColorSpeech.Text = "Speech";
            this.miViewSetColorSpeech.Click += new System.EventHandler(this.miViewSetColorSpeech_Click);
            // 
            // miViewSetColorContinue
            // 
            this.miViewSetColorContinue.Name = "miViewSetColorContinue";
            this.miViewSetColorContinue.Size = new System.Drawing.Size(167, 22);
            this.miViewSetColorContinue.Text = "Continue";
            this.miViewSetColorContinue.Click += new System.EventHandler(this.miViewSetColorContinue_Click);
            // 
            // miViewSetColorAccept
            // 
            this.miViewSetColorAccept.Name = "miViewSetColorAccept";
            this.miViewSetColorAccept.Size = new System.Drawing.Size(167, 22);
            this.miViewSetColorAccept.Text = "Accept";
            this.miViewSetColorAccept.Click += new System.EventHandler(this.miViewSetColorAccept_Click);
            // 
            // miViewSetColorDecline
            // 
            this.miViewSetColorDecline.Name = "miViewSetColorDecline";
            this.miViewSetColorDecline.Size = new System.Drawing.Size(167, 22);
            this.miViewSetColorDecline.Text = "Decline";
            this.miViewSetColorDecline.Click += new System.EventHandler(this.miViewSetColorDecline_Click);
            // 
            // miViewSetColorEnd
            // 
            this.miViewSetColorEnd.Name = "miViewSetColorEnd";
            this.miViewSetColorEnd.Size = new System.Drawing.Size(167, 22);
            this.miViewSetColorEnd.Text = "End Conversation";
            this.miViewSetColorEnd.Click += new System.EventHandler(this.miViewSetColorEnd_Click);
            // 
            // miViewSetColorGeneric
            // 
            this.miViewSetColorGeneric.Name = "miViewSetColorGeneric";
            this.miViewSetColorGeneric.Size = new System.Drawing.Size(167, 22);
            this.miViewSetColorGeneric.Text = "Generic";
            this.miViewSetColorGeneric.Click += new System.EventHandler(this.miViewSetColorGeneric_Click);
            // 
            // miViewSetColorLink
            // 
            this.miViewSetColorLink.Name = "miViewSetColorLink";
            this.miViewSetColorLink.Size = new System.Drawing.Size(167, 22);
            this.miViewSetColorLink.Text = "Link";
            this.miViewSetColorLink.Click += new System.EventHandler(this.miViewSetColorLink_Click);
            // 
            // toolStripMenuItem16
            // 
            this.toolStripMenuItem16.Name = "toolStripMenuItem16";
            this.toolStripMenuItem16.Size = new System.Drawing.Size(164, 6);
            // 
            // miViewSetColorCondition
            // 
            this.miViewSetColorCondition.Name = "miViewSetColorCondition";
            this.miViewSetColorCondition.Size = new System.Drawing.Size(167, 22);
            this.miViewSetColorCondition.Text = "Condition";
            this.miViewSetColorCondition.Click += new System.EventHandler(this.miViewSetColorCondition_Click);
            // 
            // miViewSetColorAction
            // 
            this.miViewSetColorAction.Name = "miViewSetColorAction";
            this.miViewSetColorAction.Size = new System.Drawing.Size(167, 22);
            this.miViewSetColorAction.Text = "Action";
            this.miViewSetColorAction.Click += new System.EventHandler(this.miViewSetColorAction_Click);
            // 
            // toolStripMenuItem22
            // 
            this.toolStripMenuItem22.Name = "toolStripMenuItem22";
            this.toolStripMenuItem22.Size = new System.Drawing.Size(164, 6);
            // 
            // miViewSetColorObjective
            // 
            this.miViewSetColorObjective.Name = "miViewSetColorObjective";
            this.miViewSetColorObjective.Size = new System.Drawing.Size(167, 22);
            this.miViewSetColorObjective.Text = "Objective";
            this.miViewSetColorObjective.Click += new System.EventHandler(this.miViewSetColorObjective_Click);
            // 
            // miViewSetColorReward
            // 
            this.miViewSetColorReward.Name = "miViewSetColorReward";
            this.miViewSetColorReward.Size = new System.Drawing.Size(167, 22);
            this.miViewSetColorReward.Text = "Reward";
            this.miViewSetColorReward.Click += new System.EventHandler(this.miViewSetColorReward_Click);
            // 
            // toolStripMenuItem17
            // 
            this.toolStripMenuItem17.Name = "toolStripMenuItem17";
            this.toolStripMenuItem17.Size = new System.Drawing.Size(164, 6);
            // 
            // miViewSetColorWarning
            // 
            this.miViewSetColorWarning.Name = "miViewSetColorWarning";
            this.miViewSetColorWarning.Size = new System.Drawing.Size(167, 22);
            this.miViewSetColorWarning.Text = "Warning";
            this.miViewSetColorWarning.Click += new System.EventHandler(this.miViewSetColorWarning_Click);
            // 
            // toolStripMenuItem21
            // 
            this.toolStripMenuItem21.Name = "toolStripMenuItem21";
            this.toolStripMenuItem21.Size = new System.Drawing.Size(164, 6);
            // 
            // miViewSetColorsReset
            // 
            this.miViewSetColorsReset.Name = "miViewSetColorsReset";
            this.miViewSetColorsReset.Size = new System.Drawing.Size(167, 22);
            this.miViewSetColorsReset.Text = "Reset To Defaults";
            this.miViewSetColorsReset.Click += new System.EventHandler(this.miViewSetColorsReset_Click);
            // 
            // toolStripMenuItem15
            // 
            this.toolStripMenuItem15.Name = "toolStripMenuItem15";
            this.toolStripMenuItem15.Size = new System.Drawing.Size(170, 6);
            // 
            // miViewHints
            // 
            this.miViewHints.Name = "miViewHints";
            this.miViewHints.Size = new System.Drawing.Size(173, 22);
            this.miViewHints.Text = "Hints";
            this.miViewHints.Click += new System.EventHandler(this.miViewHints_Click);
            // 
            // miViewShowAllWarnings
            // 
            this.miViewShowAllWarnings.CheckOnClick = true;
            this.miViewShowAllWarnings.Name = "miViewShowAllWarnings";
            this.miViewShowAllWarnings.Size = new System.Drawing.Size(173, 22);
            this.miViewShowAllWarnings.Text = "Show All Warnings";
            this.miViewShowAllWarnings.Click += new System.EventHandler(this.miViewShowAllWarnings_Click);
            // 
            // miConversation
            // 
            this.miConversation.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miConversationTest,
            this.toolStripMenuItem25,
            this.miConversationAddSpeech,
            this.miConversationAddRandom,
            this.miConversationAddContinue,
            this.miConversationAddAccept,
            this.miConversationAddDecline,
            this.miConversationAddEndConversation,
            this.miConversationAddGeneric,
            this.toolStripMenuItem7,
            this.miConversationDeleteSelected,
            this.toolStripMenuItem9,
            this.miConversationChangeType,
            this.miConversationChangeFlags,
            this.toolStripMenuItem28,
            this.miConversationSetVoiceover,
            this.toolStripMenuItem14,
            this.miConversationMoveUp,
            this.miConversationMoveDown});
            this.miConversation.Name = "miConversation";
            this.miConversation.Size = new System.Drawing.Size(89, 20);
            this.miConversation.Text = "Conversation";
            // 
            // miConversationTest
            // 
            this.miConversationTest.Enabled = false;
            this.miConversationTest.Name = "miConversationTest";
            this.miConversationTest.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O;
            this.miConversationTest.Size = new System.Drawing.Size(212, 22);
            this.miConversationTest.Text = "Test Conversation";
            this.miConversationTest.Click += new System.EventHandler(this.miConversationTest_Click);
            // 
            // toolStripMenuItem25
            // 
            this.toolStripMenuItem25.Name = "toolStripMenuItem25";
            this.toolStripMenuItem25.Size = new System.Drawing.Size(209, 6);
            // 
            // miConversationAddSpeech
            // 
            this.miConversationAddSpeech.Enabled = false;
            this.miConversationAddSpeech.Image = ((System.Drawing.Image)(resources.GetObject("miConversationAddSpeech.Image")));
            this.miConversationAddSpeech.Name = "miConversationAddSpeech";
            this.miConversationAddSpeech.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A;
            this.miConversationAddSpeech.Size = new System.Drawing.Size(212, 22);
            this.miConversationAddSpeech.Text = "Add Speech";
            this.miConversationAddSpeech.Click += new System.EventHandler(this.miConversationAddSpeech_Click);
            // 
            // miConversationAddRandom
            // 
            this.miConversationAddRandom.Enabled = false;
            this.miConversationAddRandom.Image = ((System.Drawing.Image)(resources.GetObject("miConversationAddRandom.Image")));
            this.miConversationAddRandom.Name = "miConversationAddRandom";
            this.miConversationAddRandom.Size = new System.Drawing.Size(212, 22);
            this.miConversationAddRandom.Text = "Add Random Speech";
            this.miConversationAddRandom.Click += new System.EventHandler(this.miConversationAddRandom_Click);
            // 
            // miConversationAddContinue
            // 
            this.miConversationAddContinue.Enabled = false;
            this.miConversationAddContinue.Image = ((System.Drawing.Image)(resources.GetObject("miConversationAddContinue.Image")));
            this.miConversationAddContinue.Name = "miConversationAddContinue";
            this.miConversationAddContinue.Size = new System.Drawing.Size(212, 22);
            this.miConversationAddContinue.Text = "Add Continue";
            this.miConversationAddContinue.Click += new System.EventHandler(this.miConversationAddContinue_Click);
            // 
            // miConversationAddAccept
            // 
            this.miConversationAddAccept.Enabled = false;
            this.miConversationAddAccept.Image = ((System.Drawing.Image)(resources.GetObject("miConversationAddAccept.Image")));
            this.miConversationAddAccept.Name = "miConversationAddAccept";
            this.miConversationAddAccept.Size = new System.Drawing.Size(212, 22);
            this.miConversationAddAccept.Text = "Add Accept";
            this.miConversationAddAccept.Click += new System.EventHandler(this.miConversationAddAccept_Click);
            // 
            // miConversationAddDecline
            // 
            this.miConversationAddDecline.Enabled = false;
            this.miConversationAddDecline.Image = ((System.Drawing.Image)(resources.GetObject("miConversationAddDecline.Image")));
            this.miConversationAddDecline.Name = "miConversationAddDecline";
            this.miConversationAddDecline.Size = new System.Drawing.Size(212, 22);
            this.miConversationAddDecline.Text = "Add Decline";
            this.miConversationAddDecline.Click += new System.EventHandler(this.miConversationAddDecline_Click);
            // 
            // miConversationAddEndConversation
            // 
            this.miConversationAddEndConversation.Enabled = false;
            this.miConversationAddEndConversation.Image = ((System.Drawing.Image)(resources.GetObject("miConversationAddEndConversation.Image")));
            this.miConversationAddEndConversation.Name = "miConversationAddEndConversation";
            this.miConversationAddEndConversation.Size = new System.Drawing.Size(212, 22);
            this.miConversationAddEndConversation.Text = "Add End Conversation";
            this.miConversationAddEndConversation.Click += new System.EventHandler(this.miConversationAddEndConversation_Click);
            // 
            // miConversationAddGeneric
            // 
            this.miConversationAddGeneric.Enabled = false;
            this.miConversationAddGeneric.Image = ((System.Drawing.Image)(resources.GetObject("miConversationAddGeneric.Image")));
            this.miConversationAddGeneric.Name = "miConversationAddGeneric";
            this.miConversationAddGeneric.Size = new System.Drawing.Size(212, 22);
            this.miConversationAddGeneric.Text = "Add Generic";
            this.miConversationAddGeneric.Click += new System.EventHandler(this.miConversationAddGeneric_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(209, 6);
            // 
            // miConversationDeleteSelected
            // 
            this.miConversationDeleteSelected.Enabled = false;
            this.miConversationDeleteSelected.Image = ((System.Drawing.Image)(resources.GetObject("miConversationDeleteSelected.Image")));
            this.miConversationDeleteSelected.Name = "miConversationDeleteSelected";
            this.miConversationDeleteSelected.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D;
            this.miConversationDeleteSelected.Size = new System.Drawing.Size(212, 22);
            this.miConversationDeleteSelected.Text = "Delete Selected";
            this.miConversationDeleteSelected.Click += new System.EventHandler(this.miConversationDeleteSelected_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(209, 6);
            // 
            // miConversationChangeType
            // 
            this.miConversationChangeType.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miConversationChangeTypeSpeech,
            this.miConversationChangeTypeRandom,
            this.miConversationChangeTypeContinue,
            this.miConversationChangeTypeAccept,
            this.miConversationChangeTypeDecline,
            this.miConversationChangeTypeEndConversation,
            this.miConversationChangeTypeGeneric});
            this.miConversationChangeType.Enabled = false;
            this.miConversationChangeType.Name = "miConversationChangeType";
            this.miConversationChangeType.Size = new System.Drawing.Size(212, 22);
            this.miConversationChangeType.Text = "Change Type";
            // 
            // miConversationChangeTypeSpeech
            // 
            this.miConversationChangeTypeSpeech.Image = ((System.Drawing.Image)(resources.GetObject("miConversationChangeTypeSpeech.Image")));
            this.miConversationChangeTypeSpeech.Name = "miConversationChangeTypeSpeech";
            this.miConversationChangeTypeSpeech.Size = new System.Drawing.Size(167, 22);
            this.miConversationChangeTypeSpeech.Text = "Speech";
            this.miConversationChangeTypeSpeech.Visible = false;
            // 
            // miConversationChangeTypeRandom
            // 
            this.miConversationChangeTypeRandom.Image = ((System.Drawing.Image)(resources.GetObject("miConversationChangeTypeRandom.Image")));
            this.miConversationChangeTypeRandom.Name = "miConversationChangeTypeRandom";
            this.miConversationChangeTypeRandom.Size = new System.Drawing.Size(167, 22);
            this.miConversationChangeTypeRandom.Text = "Random Speech";
            this.miConversationChangeTypeRandom.Visible = false;
            // 
            // miConversationChangeTypeContinue
            // 
            this.miConversationChangeTypeContinue.Image = ((System.Drawing.Image)(resources.GetObject("miConversationChangeTypeContinue.Image")));
            this.miConversationChangeTypeContinue.Name = "miConversationChangeTypeContinue";
            this.miConversationChangeTypeContinue.Size = new System.Drawing.Size(167, 22);
            this.miConversationChangeTypeContinue.Text = "Continue";
            this.miConversationChangeTypeContinue.Click += new System.EventHandler(this.miConversationChangeTypeContinue_Click);
            // 
            // miConversationChangeTypeAccept
            // 
            this.miConversationChangeTypeAccept.Image = ((System.Drawing.Image)(resources.GetObject("miConversationChangeTypeAccept.Image")));
            this.miConversationChangeTypeAccept.Name = "miConversationChangeTypeAccept";
            this.miConversationChangeTypeAccept.Size = new System.Drawing.Size(167, 22);
            this.miConversationChangeTypeAccept.Text = "Accept";
            this.miConversationChangeTypeAccept.Click += new System.EventHandler(this.miConversationChangeTypeAccept_Click);
            // 
            // miConversationChangeTypeDecline
            // 
            this.miConversationChangeTypeDecline.Image = ((System.Drawing.Image)(resources.GetObject("miConversationChangeTypeDecline.Image")));
            this.miConversationChangeTypeDecline.Name = "miConversationChangeTypeDecline";
            this.miConversationChangeTypeDecline.Size = new System.Drawing.Size(167, 22);
            this.miConversationChangeTypeDecline.Text = "Decline";
            this.miConversationChangeTypeDecline.Click += new System.EventHandler(this.miConversationChangeTypeDecline_Click);
            // 
            // miConversationChangeTypeEndConversation
            // 
            this.miConversationChangeTypeEndConversation.Image = ((System.Drawing.Image)(resources.GetObject("miConversationChangeTypeEndConversation.Image")));
            this.miConversationChangeTypeEndConversation.Name = "miConversationChangeTypeEndConversation";
            this.miConversationChangeTypeEndConversation.Size = new System.Drawing.Size(167, 22);
            this.miConversationChangeTypeEndConversation.Text = "End Conversation";
            this.miConversationChangeTypeEndConversation.Click += new System.EventHandler(this.miConversationChangeTypeEndConversation_Click);
            // 
            // miConversationChangeTypeGeneric
            // 
            this.miConversationChangeTypeGeneric.Image = ((System.Drawing.Image)(resources.GetObject("miConversationChangeTypeGeneric.Image")));
            this.miConversationChangeTypeGeneric.Name = "miConversationChangeTypeGeneric";
            this.miConversationChangeTypeGeneric.Size = new System.Drawing.Size(167, 22);
            this.miConversationChangeTypeGeneric.Text = "Generic";
            this.miConversationChangeTypeGeneric.Visible = false;
            this.miConversationChangeTypeGeneric.Click += new System.EventHandler(this.miConversationChangeTypeGeneric_Click);
            // 
            // miConversationChangeFlags
            // 
            this.miConversationChangeFlags.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miConversationOnceOnly,
            this.miConversationAlwaysShow,
            this.miConversationUnimportant});
            this.miConversationChangeFlags.Enabled = false;
            this.miConversationChangeFlags.Name = "miConversationChangeFlags";
            this.miConversationChangeFlags.Size = new System.Drawing.Size(212, 22);
            this.miConversationChangeFlags.Text = "Change Flags";
            // 
            // miConversationOnceOnly
            // 
            this.miConversationOnceOnly.Name = "miConversationOnceOnly";
            this.miConversationOnceOnly.Size = new System.Drawing.Size(143, 22);
            this.miConversationOnceOnly.Text = "Once Only";
            this.miConversationOnceOnly.Click += new System.EventHandler(this.cmiStepOnceOnly_Click);
            // 
            // miConversationAlwaysShow
            // 
            this.miConversationAlwaysShow.Name = "miConversationAlwaysShow";
            this.miConversationAlwaysShow.Size = new System.Drawing.Size(143, 22);
            this.miConversationAlwaysShow.Text = "Always Show";
            this.miConversationAlwaysShow.Click += new System.EventHandler(this.cmiStepAlwaysShow_Click);
            // 
            // miConversationUnimportant
            // 
            this.miConversationUnimportant.Name = "miConversationUnimportant";
            this.miConversationUnimportant.Size = new System.Drawing.Size(143, 22);
            this.miConversationUnimportant.Text = "Unimportant";
            this.miConversationUnimportant.Click += new System.EventHandler(this.cmiStepUnimportant_Click);
            // 
            // toolStripMenuItem28
            // 
            this.toolStripMenuItem28.Name = "toolStripMenuItem28";
            this.toolStripMenuItem28.Size = new System.Drawing.Size(209, 6);
            // 
            // miConversationSetVoiceover
            // 
            this.miConversationSetVoiceover.Enabled = false;
            this.miConversationSetVoiceover.Name = "miConversationSetVoiceover";
            this.miConversationSetVoiceover.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.miConversationSetVoiceover.Size = new System.Drawing.Size(212, 22);
            this.miConversationSetVoiceover.Text = "Set Voiceover";
            this.miConversationSetVoiceover.Click += new System.EventHandler(this.miConversationSetVoiceover_Click);
            // 
            // toolStripMenuItem14
            // 
            this.toolStripMenuItem14.Name = "toolStripMenuItem14";
            this.toolStripMenuItem14.Size = new System.Drawing.Size(209, 6);
            // 
            // miConversationMoveUp
            // 
            this.miConversationMoveUp.Enabled = false;
            this.miConversationMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("miConversationMoveUp.Image")));
            this.miConversationMoveUp.Name = "miConversationMoveUp";
            this.miConversationMoveUp.Size = new System.Drawing.Size(212, 22);
            this.miConversationMoveUp.Text = "Move Up";
            this.miConversationMoveUp.Click += new System.EventHandler(this.miStepMoveUp_Click);
            // 
            // miConversationMoveDown
            // 
            this.miConversationMoveDown.Enabled = false;
            this.miConversationMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("miConversationMoveDown.Image")));
            this.miConversationMoveDown.Name = "miConversationMoveDown";
            this.miConversationMoveDown.Size = new System.Drawing.Size(212, 22);
            this.miConversationMoveDown.Text = "Move Down";
            this.miConversationMoveDown.Click += new System.EventHandler(this.miStepMoveDown_Click);
            // 
            // miOptions
            // 
            this.miOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miOptionsCheckSpelling});
            this.miOptions.Name = "miOptions";
            this.miOptions.Size = new System.Drawing.Size(61, 20);
            this.miOptions.Text = "Options";
            // 
            // miOptionsCheckSpelling
            // 
            this.miOptionsCheckSpelling.Checked = true;
            this.miOptionsCheckSpelling.CheckOnClick = true;
            this.miOptionsCheckSpelling.CheckState = System.Windows.Forms.CheckState.Checked;
            this.miOptionsCheckSpelling.Name = "miOptionsCheckSpelling";
            this.miOptionsCheckSpelling.Size = new System.Drawing.Size(152, 22);
            this.miOptionsCheckSpelling.Text = "Check Spelling";
            this.miOptionsCheckSpelling.Click += new System.EventHandler(this.miOptionsCheckSpelling_Click);
            // 
            // miTools
            // 
            this.miTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miToolsSetResourcePath,
            this.toolStripMenuItem23,
            this.miToolsViewQuests,
            this.toolStripMenuItem20,
            this.miToolLocalizationManager,
            this.toolStripMenuItem4,
            this.miToolsDictionary,
            this.toolStripMenuItem26,
            this.miToolsSetFileAssociation});
            this.miTools.Name = "miTools";
            this.miTools.Size = new System.Drawing.Size(48, 20);
            this.miTools.Text = "Tools";
            // 
            // miToolsSetResourcePath
            // 
            this.miToolsSetResourcePath.Name = "miToolsSetResourcePath";
            this.miToolsSetResourcePath.Size = new System.Drawing.Size(187, 22);
            this.miToolsSetResourcePath.Text = "Set Build Directory...";
            this.miToolsSetResourcePath.Click += new System.EventHandler(this.miToolsSetResourcePath_Click);
            // 
            // toolStripMenuItem23
            // 
            this.toolStripMenuItem23.Name = "toolStripMenuItem23";
            this.toolStripMenuItem23.Size = new System.Drawing.Size(184, 6);
            // 
            // miToolsViewQuests
            // 
            this.miToolsViewQuests.Name = "miToolsViewQuests";
            this.miToolsViewQuests.Size = new System.Drawing.Size(187, 22);
            this.miToolsViewQuests.Text = "View Quest List";
            this.miToolsViewQuests.Click += new System.EventHandler(this.miToolsViewQuests_Click);
            // 
            // toolStripMenuItem20
            // 
            this.toolStripMenuItem20.Name = "toolStripMenuItem20";
            this.toolStripMenuItem20.Size = new System.Drawing.Size(184, 6);
            // 
            // miToolLocalizationManager
            // 
            this.miToolLocalizationManager.Enabled = false;
            this.miToolLocalizationManager.Image = ((System.Drawing.Image)(resources.GetObject("miToolLocalizationManager.Image")));
            this.miToolLocalizationManager.Name = "miToolLocalizationManager";
            this.miToolLocalizationManager.Size = new System.Drawing.Size(187, 22);
            this.miToolLocalizationManager.Text = "Localization Manager";
            this.miToolLocalizationManager.Click += new System.EventHandler(this.miToolLocalizationManager_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(184, 6);
            // 
            // miToolsDictionary
            // 
            this.miToolsDictionary.Name = "miToolsDictionary";
            this.miToolsDictionary.Size = new System.Drawing.Size(187, 22);
            this.miToolsDictionary.Text = "Custom Dictionary";
            this.miToolsDictionary.Click += new System.EventHandler(this.miToolsDictionary_Click);
            // 
            // toolStripMenuItem26
            // 
            this.toolStripMenuItem26.Name = "toolStripMenuItem26";
            this.toolStripMenuItem26.Size = new System.Drawing.Size(184, 6);
            // 
            // miToolsSetFileAssociation
            // 
            this.miToolsSetFileAssociation.Name = "miToolsSetFileAssociation";
            this.miToolsSetFileAssociation.Size = new System.Drawing.Size(187, 22);
            this.miToolsSetFileAssociation.Text = "Set File Association";
            this.miToolsSetFileAssociation.Click += new System.EventHandler(this.miToolsSetFileAssociation_Click);
            // 
            // miHelp
            // 
            this.miHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miHelpOnlineHelp,
            this.miHelpAbout});
            this.miHelp.Name = "miHelp";
            this.miHelp.Size = new System.Drawing.Size(44, 20);
            this.miHelp.Text = "Help";
            // 
            // miHelpOnlineHelp
            // 
            this.miHelpOnlineHelp.Name = "miHelpOnlineHelp";
            this.miHelpOnlineHelp.Size = new System.Drawing.Size(107, 22);
            this.miHelpOnlineHelp.Text = "Online Help";
            this.miHelpOnlineHelp.Click += new System.EventHandler(this.miHelpOnlineHelp_Click);
            // 
            // miHelpAbout
            // 
            this.miHelpAbout.Name = "miHelpAbout";
            this.miHelpAbout.Size = new System.Drawing.Size(107, 22);
            this.miHelpAbout.Text = "About";
            this.miHelpAbout.Click += new System.EventHandler(this.miHelpAbout_Click);
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbNew,
            this.toolStripSeparator6,
            this.toolStripButton2,
            this.toolStripSeparator1,
            this.tbOpen,
            this.toolStripSeparator2,
            this.tbSave,
            this.tbSaveAs,
            this.toolStripSeparator3,
            this.tbUndo,
            this.tbRedo,
            this.toolStripSeparator5,
            this.tbAddSpeech,
            this.tbAddRandom,
            this.tbAddContinue,
            this.tbAddAccept,
            this.tbAddDecline,
            this.tbAddEndConversation,
            this.tbAddGeneric,
            this.tbDeleteSelected,
            this.toolStripSeparator4,
            this.tbMoveUp,
            this.tbMoveDown,
            this.tbMod,
            this.comboLanguage});
            this.toolStrip.Location = new System.Drawing.Point(0, 24);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(779, 25);
            this.toolStrip.TabIndex = 3;
            this.toolStrip.Text = "toolStrip1";
            // 
            // tbNew
            // 
            this.tbNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbNew.Image = ((System.Drawing.Image)(resources.GetObject("tbNew.Image")));
            this.tbNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbNew.Name = "tbNew";
            this.tbNew.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.tbNew.Size = new System.Drawing.Size(23, 22);
            this.tbNew.Text = "New";
            this.tbNew.Click += new System.EventHandler(this.miFileNew_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.toolStripButton2.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton2.Text = "Conversation Wizard";
            this.toolStripButton2.Click += new System.EventHandler(this.miFileQuestWizard_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tbOpen
            // 
            this.tbOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbOpen.Image = ((System.Drawing.Image)(resources.GetObject("tbOpen.Image")));
            this.tbOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbOpen.Name = "tbOpen";
            this.tbOpen.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.tbOpen.Size = new System.Drawing.Size(23, 22);
            this.tbOpen.Text = "Open...";
            this.tbOpen.Click += new System.EventHandler(this.miFileOpen_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tbSave
            // 
            this.tbSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbSave.Enabled = false;
            this.tbSave.Image = ((System.Drawing.Image)(resources.GetObject("tbSave.Image")));
            this.tbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbSave.Name = "tbSave";
            this.tbSave.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.tbSave.Size = new System.Drawing.Size(23, 22);
            this.tbSave.Text = "Save";
            this.tbSave.Click += new System.EventHandler(this.miFileSave_Click);
            // 
            // tbSaveAs
            // 
            this.tbSaveAs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbSaveAs.Enabled = false;
            this.tbSaveAs.Image = ((System.Drawing.Image)(resources.GetObject("tbSaveAs.Image")));
            this.tbSaveAs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbSaveAs.Name = "tbSaveAs";
            this.tbSaveAs.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.tbSaveAs.Size = new System.Drawing.Size(23, 22);
            this.tbSaveAs.Text = "Save As...";
            this.tbSaveAs.Click += new System.EventHandler(this.miFileSaveAs_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tbUndo
            // 
            this.tbUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbUndo.Enabled = false;
            this.tbUndo.Image = ((System.Drawing.Image)(resources.GetObject("tbUndo.Image")));
            this.tbUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbUndo.Name = "tbUndo";
            this.tbUndo.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.tbUndo.Size = new System.Drawing.Size(23, 22);
            this.tbUndo.Text = "Undo";
            this.tbUndo.Click += new System.EventHandler(this.miEditUndo_Click);
            // 
            // tbRedo
            // 
            this.tbRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbRedo.Enabled = false;
            this.tbRedo.Image = ((System.Drawing.Image)(resources.GetObject("tbRedo.Image")));
            this.tbRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbRedo.Name = "tbRedo";
            this.tbRedo.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.tbRedo.Size = new System.Drawing.Size(23, 22);
            this.tbRedo.Text = "Redo";
            this.tbRedo.Click += new System.EventHandler(this.miEditRedo_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // tbAddSpeech
            // 
            this.tbAddSpeech.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbAddSpeech.Enabled = false;
            this.tbAddSpeech.Image = ((System.Drawing.Image)(resources.GetObject("tbAddSpeech.Image")));
            this.tbAddSpeech.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbAddSpeech.Name = "tbAddSpeech";
            this.tbAddSpeech.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.tbAddSpeech.Size = new System.Drawing.Size(23, 22);
            this.tbAddSpeech.Text = "Add Speech";
            this.tbAddSpeech.Click += new System.EventHandler(this.miConversationAddSpeech_Click);
            // 
            // tbAddRandom
            // 
            this.tbAddRandom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbAddRandom.Enabled = false;
            this.tbAddRandom.Image = ((System.Drawing.Image)(resources.GetObject("tbAddRandom.Image")));
            this.tbAddRandom.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbAddRandom.Name = "tbAddRandom";
            this.tbAddRandom.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.tbAddRandom.Size = new System.Drawing.Size(23, 22);
            this.tbAddRandom.Text = "Add Random Speech";
            this.tbAddRandom.Click += new System.EventHandler(this.miConversationAddRandom_Click);
            // 
            // tbAddContinue
            // 
            this.tbAddContinue.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbAddContinue.Enabled = false;
            this.tbAddContinue.Image = ((System.Drawing.Image)(resources.GetObject("tbAddContinue.Image")));
            this.tbAddContinue.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbAddContinue.Name = "tbAddContinue";
            this.tbAddContinue.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.tbAddContinue.Size = new System.Drawing.Size(23, 22);
            this.tbAddContinue.Text = "Add Continue";
            this.tbAddContinue.Click += new System.EventHandler(this.miConversationAddContinue_Click);
            // 
            // tbAddAccept
            // 
            this.tbAddAccept.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbAddAccept.Enabled = false;
            this.tbAddAccept.Image = ((System.Drawing.Image)(resources.GetObject("tbAddAccept.Image")));
            this.tbAddAccept.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbAddAccept.Name = "tbAddAccept";
            this.tbAddAccept.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.tbAddAccept.Size = new System.Drawing.Size(23, 22);
            this.tbAddAccept.Text = "Add Accept";
            this.tbAddAccept.Click += new System.EventHandler(this.miConversationAddAccept_Click);
            // 
            // tbAddDecline
            // 
            this.tbAddDecline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbAddDecline.Enabled = false;
            this.tbAddDecline.Image = ((System.Drawing.Image)(resources.GetObject("tbAddDecline.Image")));
            this.tbAddDecline.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbAddDecline.Name = "tbAddDecline";
            this.tbAddDecline.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.tbAddDecline.Size = new System.Drawing.Size(23, 22);
            this.tbAddDecline.Text = "Add Decline";
            this.tbAddDecline.Click += new System.EventHandler(this.miConversationAddDecline_Click);
            // 
            // tbAddEndConversation
            // 
            this.tbAddEndConversation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbAddEndConversation.Enabled = false;
            this.tbAddEndConversation.Image = ((System.Drawing.Image)(resources.GetObject("tbAddEndConversation.Image")));
            this.tbAddEndConversation.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbAddEndConversation.Name = "tbAddEndConversation";
            this.tbAddEndConversation.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.tbAddEndConversation.Size = new System.Drawing.Size(23, 22);
            this.tbAddEndConversation.Text = "Add End Conversation";
            this.tbAddEndConversation.Click += new System.EventHandler(this.miConversationAddEndConversation_Click);
            // 
            // tbAddGeneric
            // 
            this.tbAddGeneric.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbAddGeneric.Enabled = false;
            this.tbAddGeneric.Image = ((System.Drawing.Image)(resources.GetObject("tbAddGeneric.Image")));
            this.tbAddGeneric.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbAddGeneric.Name = "tbAddGeneric";
            this.tbAddGeneric.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.tbAddGeneric.Size = new System.Drawing.Size(23, 22);
            this.tbAddGeneric.Text = "Add Generic";
            this.tbAddGeneric.Click += new System.EventHandler(this.miConversationAddGeneric_Click);
            // 
            // tbDeleteSelected
            // 
            this.tbDeleteSelected.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbDeleteSelected.Enabled = false;
            this.tbDeleteSelected.Image = ((System.Drawing.Image)(resources.GetObject("tbDeleteSelected.Image")));
            this.tbDeleteSelected.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbDeleteSelected.Name = "tbDeleteSelected";
            this.tbDeleteSelected.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.tbDeleteSelected.Size = new System.Drawing.Size(23, 22);
            this.tbDeleteSelected.Text = "Delete Selected";
            this.tbDeleteSelected.Click += new System.EventHandler(this.miConversationDeleteSelected_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // tbMoveUp
            // 
            this.tbMoveUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbMoveUp.Enabled = false;
            this.tbMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("tbMoveUp.Image")));
            this.tbMoveUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbMoveUp.Name = "tbMoveUp";
            this.tbMoveUp.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.tbMoveUp.Size = new System.Drawing.Size(23, 22);
            this.tbMoveUp.Text = "Move Up";
            this.tbMoveUp.Click += new System.EventHandler(this.miStepMoveUp_Click);
            // 
            // tbMoveDown
            // 
            this.tbMoveDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbMoveDown.Enabled = false;
            this.tbMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("tbMoveDown.Image")));
            this.tbMoveDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbMoveDown.Name = "tbMoveDown";
            this.tbMoveDown.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.tbMoveDown.Size = new System.Drawing.Size(23, 22);
            this.tbMoveDown.Text = "Move Down";
            this.tbMoveDown.Click += new System.EventHandler(this.miStepMoveDown_Click);
            // 
            // tbMod
            // 
            this.tbMod.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tbMod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tbMod.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.tbMod.Name = "tbMod";
            this.tbMod.Size = new System.Drawing.Size(121, 25);
            this.tbMod.SelectedIndexChanged += new System.EventHandler(this.tbMod_SelectedIndexChanged);
            // 
            // comboLanguage
            // 
            this.comboLanguage.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.comboLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLanguage.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.comboLanguage.Items.AddRange(System.Enum.GetNames(typeof(Common.Language)));
            this.comboLanguage.Name = "comboLanguage";
            this.comboLanguage.Size = new System.Drawing.Size(75, 25);
            this.comboLanguage.SelectedIndex = 0;
            this.comboLanguage.SelectedIndexChanged += new System.EventHandler(this.comboLanguage_SelectedIndexChanged);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labelStatus});
            this.statusStrip.Location = new System.Drawing.Point(0, 530);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(779, 22);
            this.statusStrip.TabIndex = 4;
            // 
            // labelStatus
            // 
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(0, 17);
            this.labelStatus.Text = "No Conversation";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 49);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.treeConversation);
            this.splitContainer1.Panel2.Controls.Add(this.tabControl1);
            this.splitContainer1.Size = new System.Drawing.Size(779, 481);
            this.splitContainer1.SplitterDistance = 290;
            this.splitContainer1.TabIndex = 5;
            // 
            // treeConversation
            // 
            this.treeConversation.AllColumns.Add(this.columnText);
            this.treeConversation.AllColumns.Add(this.columnCondition);
            this.treeConversation.AllColumns.Add(this.columnAction);
            this.treeConversation.AlternateRowBackColor = System.Drawing.SystemColors.ButtonFace;
            this.treeConversation.AutoArrange = false;
            this.treeConversation.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.SingleClick;
            this.treeConversation.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnText,
            this.columnCondition,
            this.columnAction});
            this.treeConversation.Cursor = System.Windows.Forms.Cursors.Default;
            this.treeConversation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeConversation.EmptyListMsg = "";
            this.treeConversation.Enabled = false;
            this.treeConversation.FullRowSelect = true;
            this.treeConversation.GridLines = true;
            this.treeConversation.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.treeConversation.HideSelection = false;
            this.treeConversation.IsSearchOnSortColumn = false;
            this.treeConversation.IsSimpleDragSource = true;
            this.treeConversation.IsSimpleDropSink = true;
            this.treeConversation.Location = new System.Drawing.Point(0, 0);
            this.treeConversation.MultiSelect = false;
            this.treeConversation.Name = "treeConversation";
            this.treeConversation.OwnerDraw = true;
            this.treeConversation.SelectedColumnTint = System.Drawing.Color.FromArgb(15, 192, 192, 255);
            this.treeConversation.ShowGroups = false;
            this.treeConversation.ShowItemToolTips = true;
            this.treeConversation.ShowSortIndicators = false;
            this.treeConversation.Size = new System.Drawing.Size(779, 290);
            this.treeConversation.SmallImageList = this.imageList;
            this.treeConversation.TabIndex = 0;
            this.treeConversation.UseAlternatingBackColors = true;
            this.treeConversation.UseCellFormatEvents = true;
            this.treeConversation.UseCompatibleStateImageBehavior = false;
            this.treeConversation.UseTranslucentSelection = true;
            this.treeConversation.View = System.Windows.Forms.View.Details;
            this.treeConversation.VirtualMode = true;
            this.treeConversation.BeforeSorting += new System.EventHandler<BrightIdeasSoftware.BeforeSortingEventArgs>(this.treeQuest_BeforeSorting);
            this.treeConversation.CellEditFinishing += new BrightIdeasSoftware.CellEditEventHandler(this.treeQuest_CellEditFinishing);
            this.treeConversation.CellEditStarting += new BrightIdeasSoftware.CellEditEventHandler(this.treeQuest_CellEditStarting);
            this.treeConversation.CellRightClick += new System.EventHandler<BrightIdeasSoftware.CellRightClickEventArgs>(this.treeQuest_CellRightClick);
            this.treeConversation.CellToolTipShowing += new System.EventHandler<BrightIdeasSoftware.ToolTipShowingEventArgs>(this.treeQuest_CellToolTipShowing);
            this.treeConversation.FormatCell += new System.EventHandler<BrightIdeasSoftware.FormatCellEventArgs>(this.treeQuest_FormatCell);
            this.treeConversation.FormatRow += new System.EventHandler<BrightIdeasSoftware.FormatRowEventArgs>(this.treeQuest_FormatRow);
            this.treeConversation.ModelCanDrop += new System.EventHandler<BrightIdeasSoftware.ModelDropEventArgs>(this.treeConversation_ModelCanDrop);
            this.treeConversation.ModelDropped += new System.EventHandler<BrightIdeasSoftware.ModelDropEventArgs>(this.treeConversation_ModelDropped);
            this.treeConversation.SelectedIndexChanged += new System.EventHandler(this.treeQuest_SelectedIndexChanged);
            this.treeConversation.DoubleClick += new System.EventHandler(this.treeConversation_DoubleClick);
            this.treeConversation.Enter += new System.EventHandler(this.treeConversation_Enter);
            this.treeConversation.Leave += new System.EventHandler(this.treeConversation_Leave);
            // 
            // columnText
            // 
            this.columnText.AspectName = "Text";
            this.columnText.IsEditable = false;
            this.columnText.Text = "";
            this.columnText.Width = 450;
            // 
            // columnCondition
            // 
            this.columnCondition.Text = "Conditions";
            this.columnCondition.Width = 150;
            // 
            // columnAction
            // 
            this.columnAction.FillsFreeSpace = true;
            this.columnAction.Text = "Actions";
            this.columnAction.Width = 150;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "system-users.png");
            this.imageList.Images.SetKeyName(1, "speech.png");
            this.imageList.Images.SetKeyName(2, "continue.png");
            this.imageList.Images.SetKeyName(3, "accept.png");
            this.imageList.Images.SetKeyName(4, "decline.png");
            this.imageList.Images.SetKeyName(5, "end.png");
            this.imageList.Images.SetKeyName(6, "generic.png");
            this.imageList.Images.SetKeyName(7, "link.png");
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(779, 187);
            this.tabControl1.TabIndex = 5;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.boxText);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(771, 161);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Text Editor";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // boxText
            // 
            this.boxText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.boxText.Location = new System.Drawing.Point(3, 3);
            this.boxText.Name = "boxText";
            this.boxText.Size = new System.Drawing.Size(765, 155);
            this.boxText.TabIndex = 6;
            this.boxText.Text = "";
            this.boxText.TextChanged += new System.EventHandler(this.boxText_TextChanged);
            this.boxText.Enter += new System.EventHandler(this.boxText_Enter);
            this.boxText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.boxText_KeyDown);
            this.boxText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.boxText_KeyPress);
            this.boxText.Leave += new System.EventHandler(this.boxText_Leave);
            this.boxText.MouseDown += new System.Windows.Forms.MouseEventHandler(this.boxText_MouseDown);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.boxScriptFunction);
            this.tabPage3.Controls.Add(this.comboScriptFunction);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(771, 161);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Script Viewer";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // menuStep
            // 
            this.menuStep.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmiStepAddSpeech,
            this.cmiStepAddRandom,
            this.cmiStepAddContinue,
            this.cmiStepAddAccept,
            this.cmiStepAddDecline,
            this.cmiStepAddEndConversation,
            this.cmiStepAddGeneric,
            this.toolStripMenuItem13,
            this.cmiStepDelete,
            this.toolStripMenuItem10,
            this.cmiStepChangeType,
            this.cmiStepChangeFlags,
            this.toolStripMenuItem27,
            this.cmiStepSetVoiceover,
            this.cmiStepClearVoiceover,
            this.toolStripMenuItem11,
            this.cmiStepMoveUp,
            this.cmiStepMoveDown,
            this.toolStripMenuItem12,
            this.cmiCut,
            this.cmiCopy,
            this.cmiPaste,
            this.cmiPasteAsLink,
            this.toolStripMenuItem29,
            this.cmiCopyId});
            this.menuStep.Name = "menuStep";
            this.menuStep.Size = new System.Drawing.Size(193, 458);
            // 
            // cmiStepAddSpeech
            // 
            this.cmiStepAddSpeech.Enabled = false;
            this.cmiStepAddSpeech.Image = ((System.Drawing.Image)(resources.GetObject("cmiStepAddSpeech.Image")));
            this.cmiStepAddSpeech.Name = "cmiStepAddSpeech";
            this.cmiStepAddSpeech.Size = new System.Drawing.Size(192, 22);
            this.cmiStepAddSpeech.Text = "Add Speech";
            this.cmiStepAddSpeech.Click += new System.EventHandler(this.miConversationAddSpeech_Click);
            // 
            // cmiStepAddRandom
            // 
            this.cmiStepAddRandom.Enabled = false;
            this.cmiStepAddRandom.Image = ((System.Drawing.Image)(resources.GetObject("cmiStepAddRandom.Image")));
            this.cmiStepAddRandom.Name = "cmiStepAddRandom";
            this.cmiStepAddRandom.Size = new System.Drawing.Size(192, 22);
            this.cmiStepAddRandom.Text = "Add Random Speech";
            this.cmiStepAddRandom.Click += new System.EventHandler(this.miConversationAddRandom_Click);
            // 
            // cmiStepAddContinue
            // 
            this.cmiStepAddContinue.Enabled = false;
            this.cmiStepAddContinue.Image = ((System.Drawing.Image)(resources.GetObject("cmiStepAddContinue.Image")));
            this.cmiStepAddContinue.Name = "cmiStepAddContinue";
            this.cmiStepAddContinue.Size = new System.Drawing.Size(192, 22);
            this.cmiStepAddContinue.Text = "Add Continue";
            this.cmiStepAddContinue.Click += new System.EventHandler(this.miConversationAddContinue_Click);
            // 
            // cmiStepAddAccept
            // 
            this.cmiStepAddAccept.Enabled = false;
            this.cmiStepAddAccept.Image = ((System.Drawing.Image)(resources.GetObject("cmiStepAddAccept.Image")));
            this.cmiStepAddAccept.Name = "cmiStepAddAccept";
            this.cmiStepAddAccept.Size = new System.Drawing.Size(192, 22);
            this.cmiStepAddAccept.Text = "Add Accept";
            this.cmiStepAddAccept.Click += new System.EventHandler(this.miConversationAddAccept_Click);
            // 
            // cmiStepAddDecline
            // 
            this.cmiStepAddDecline.Enabled = false;
            this.cmiStepAddDecline.Image = ((System.Drawing.Image)(resources.GetObject("cmiStepAddDecline.Image")));
            this.cmiStepAddDecline.Name = "cmiStepAddDecline";
            this.cmiStepAddDecline.Size = new System.Drawing.Size(192, 22);
            this.cmiStepAddDecline.Text = "Add Decline";
            this.cmiStepAddDecline.Click += new System.EventHandler(this.miConversationAddDecline_Click);
            // 
            // cmiStepAddEndConversation
            // 
            this.cmiStepAddEndConversation.Enabled = false;
            this.cmiStepAddEndConversation.Image = ((System.Drawing.Image)(resources.GetObject("cmiStepAddEndConversation.Image")));
            this.cmiStepAddEndConversation.Name = "cmiStepAddEndConversation";
            this.cmiStepAddEndConversation.Size = new System.Drawing.Size(192, 22);
            this.cmiStepAddEndConversation.Text = "Add End Conversation";
            this.cmiStepAddEndConversation.Click += new System.EventHandler(this.miConversationAddEndConversation_Click);
            // 
            // cmiStepAddGeneric
            // 
            this.cmiStepAddGeneric.Enabled = false;
            this.cmiStepAddGeneric.Image = ((System.Drawing.Image)(resources.GetObject("cmiStepAddGeneric.Image")));
            this.cmiStepAddGeneric.Name = "cmiStepAddGeneric";
            this.cmiStepAddGeneric.Size = new System.Drawing.Size(192, 22);
            this.cmiStepAddGeneric.Text = "Add Generic";
            this.cmiStepAddGeneric.Click += new System.EventHandler(this.miConversationAddGeneric_Click);
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            this.toolStripMenuItem13.Size = new System.Drawing.Size(189, 6);
            // 
            // cmiStepDelete
            // 
            this.cmiStepDelete.Enabled = false;
            this.cmiStepDelete.Image = ((System.Drawing.Image)(resources.GetObject("cmiStepDelete.Image")));
            this.cmiStepDelete.Name = "cmiStepDelete";
            this.cmiStepDelete.Size = new System.Drawing.Size(192, 22);
            this.cmiStepDelete.Text = "Delete";
            this.cmiStepDelete.Click += new System.EventHandler(this.miConversationDeleteSelected_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(189, 6);
            // 
            // cmiStepChangeType
            // 
            this.cmiStepChangeType.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmiStepChangeTypeSpeech,
            this.cmiStepChangeTypeRandom,
            this.cmiStepChangeTypeContinue,
            this.cmiStepChangeTypeAccept,
            this.cmiStepChangeTypeDecline,
            this.cmiStepChangeTypeEndConversation,
            this.cmiStepChangeTypeGeneric});
            this.cmiStepChangeType.Enabled = false;
            this.cmiStepChangeType.Name = "cmiStepChangeType";
            this.cmiStepChangeType.Size = new System.Drawing.Size(192, 22);
            this.cmiStepChangeType.Text = "Change Type";
            // 
            // cmiStepChangeTypeSpeech
            // 
            this.cmiStepChangeTypeSpeech.Image = ((System.Drawing.Image)(resources.GetObject("cmiStepChangeTypeSpeech.Image")));
            this.cmiStepChangeTypeSpeech.Name = "cmiStepChangeTypeSpeech";
            this.cmiStepChangeTypeSpeech.Size = new System.Drawing.Size(167, 22);
            this.cmiStepChangeTypeSpeech.Text = "Speech";
            this.cmiStepChangeTypeSpeech.Visible = false;
            // 
            // cmiStepChangeTypeRandom
            // 
            this.cmiStepChangeTypeRandom.Image = ((System.Drawing.Image)(resources.GetObject("cmiStepChangeTypeRandom.Image")));
            this.cmiStepChangeTypeRandom.Name = "cmiStepChangeTypeRandom";
            this.cmiStepChangeTypeRandom.Size = new System.Drawing.Size(167, 22);
            this.cmiStepChangeTypeRandom.Text = "Random Speech";
            this.cmiStepChangeTypeRandom.Visible = false;
            // 
            // cmiStepChangeTypeContinue
            // 
            this.cmiStepChangeTypeContinue.Image = ((System.Drawing.Image)(resources.GetObject("cmiStepChangeTypeContinue.Image")));
            this.cmiStepChangeTypeContinue.Name = "cmiStepChangeTypeContinue";
            this.cmiStepChangeTypeContinue.Size = new System.Drawing.Size(167, 22);
            this.cmiStepChangeTypeContinue.Text = "Continue";
            this.cmiStepChangeTypeContinue.Click += new System.EventHandler(this.miConversationChangeTypeContinue_Click);
            // 
            // cmiStepChangeTypeAccept
            // 
            this.cmiStepChangeTypeAccept.Image = ((System.Drawing.Image)(resources.GetObject("cmiStepChangeTypeAccept.Image")));
            this.cmiStepChangeTypeAccept.Name = "cmiStepChangeTypeAccept";
            this.cmiStepChangeTypeAccept.Size = new System.Drawing.Size(167, 22);
            this.cmiStepChangeTypeAccept.Text = "Accept";
            this.cmiStepChangeTypeAccept.Click += new System.EventHandler(this.miConversationChangeTypeAccept_Click);
            // 
            // cmiStepChangeTypeDecline
            // 
            this.cmiStepChangeTypeDecline.Image = ((System.Drawing.Image)(resources.GetObject("cmiStepChangeTypeDecline.Image")));
            this.cmiStepChangeTypeDecline.Name = "cmiStepChangeTypeDecline";
            this.cmiStepChangeTypeDecline.Size = new System.Drawing.Size(167, 22);
            this.cmiStepChangeTypeDecline.Text = "Decline";
            this.cmiStepChangeTypeDecline.Click += new System.EventHandler(this.miConversationChangeTypeDecline_Click);
            // 
            // cmiStepChangeTypeEndConversation
            // 
            this.cmiStepChangeTypeEndConversation.Image = ((System.Drawing.Image)(resources.GetObject("cmiStepChangeTypeEndConversation.Image")));
            this.cmiStepChangeTypeEndConversation.Name = "cmiStepChangeTypeEndConversation";
            this.cmiStepChangeTypeEndConversation.Size = new System.Drawing.Size(167, 22);
            this.cmiStepChangeTypeEndConversation.Text = "End Conversation";
            this.cmiStepChangeTypeEndConversation.Click += new System.EventHandler(this.miConversationChangeTypeEndConversation_Click);
            // 
            // cmiStepChangeTypeGeneric
            // 
            this.cmiStepChangeTypeGeneric.Image = ((System.Drawing.Image)(resources.GetObject("cmiStepChangeTypeGeneric.Image")));
            this.cmiStepChangeTypeGeneric.Name = "cmiStepChangeTypeGeneric";
            this.cmiStepChangeTypeGeneric.Size = new System.Drawing.Size(167, 22);
            this.cmiStepChangeTypeGeneric.Text = "Generic";
            this.cmiStepChangeTypeGeneric.Visible = false;
            this.cmiStepChangeTypeGeneric.Click += new System.EventHandler(this.cmiStepChangeTypeGeneric_Click);
            // 
            // cmiStepChangeFlags
            // 
            this.cmiStepChangeFlags.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmiStepOnceOnly,
            this.cmiStepAlwaysShow,
            this.cmiStepUnimportant});
            this.cmiStepChangeFlags.Enabled = false;
            this.cmiStepChangeFlags.Name = "cmiStepChangeFlags";
            this.cmiStepChangeFlags.Size = new System.Drawing.Size(192, 22);
            this.cmiStepChangeFlags.Text = "Change Flags";
            // 
            // cmiStepOnceOnly
            // 
            this.cmiStepOnceOnly.Name = "cmiStepOnceOnly";
            this.cmiStepOnceOnly.Size = new System.Drawing.Size(143, 22);
            this.cmiStepOnceOnly.Text = "Once Only";
            this.cmiStepOnceOnly.Click += new System.EventHandler(this.cmiStepOnceOnly_Click);
            // 
            // cmiStepAlwaysShow
            // 
            this.cmiStepAlwaysShow.Name = "cmiStepAlwaysShow";
            this.cmiStepAlwaysShow.Size = new System.Drawing.Size(143, 22);
            this.cmiStepAlwaysShow.Text = "Always Show";
            this.cmiStepAlwaysShow.Click += new System.EventHandler(this.cmiStepAlwaysShow_Click);
            // 
            // cmiStepUnimportant
            // 
            this.cmiStepUnimportant.Name = "cmiStepUnimportant";
            this.cmiStepUnimportant.Size = new System.Drawing.Size(143, 22);
            this.cmiStepUnimportant.Text = "Unimportant";
            this.cmiStepUnimportant.Click += new System.EventHandler(this.cmiStepUnimportant_Click);
            // 
            // toolStripMenuItem27
            // 
            this.toolStripMenuItem27.Name = "toolStripMenuItem27";
            this.toolStripMenuItem27.Size = new System.Drawing.Size(189, 6);
            // 
            // cmiStepSetVoiceover
            // 
            this.cmiStepSetVoiceover.Enabled = false;
            this.cmiStepSetVoiceover.Name = "cmiStepSetVoiceover";
            this.cmiStepSetVoiceover.Size = new System.Drawing.Size(192, 22);
            this.cmiStepSetVoiceover.Text = "Set Voiceover";
            this.cmiStepSetVoiceover.Click += new System.EventHandler(this.cmiStepSetVoiceover_Click);
            // 
            // cmiStepClearVoiceover
            // 
            this.cmiStepClearVoiceover.Enabled = false;
            this.cmiStepClearVoiceover.Name = "cmiStepClearVoiceover";
            this.cmiStepClearVoiceover.Size = new System.Drawing.Size(192, 22);
            this.cmiStepClearVoiceover.Text = "Clear Voiceover";
            this.cmiStepClearVoiceover.Click += new System.EventHandler(this.cmiStepClearVoiceover_Click);
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.Size = new System.Drawing.Size(189, 6);
            // 
            // cmiStepMoveUp
            // 
            this.cmiStepMoveUp.Enabled = false;
            this.cmiStepMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("cmiStepMoveUp.Image")));
            this.cmiStepMoveUp.Name = "cmiStepMoveUp";
            this.cmiStepMoveUp.Size = new System.Drawing.Size(192, 22);
            this.cmiStepMoveUp.Text = "Move Up";
            this.cmiStepMoveUp.Click += new System.EventHandler(this.miStepMoveUp_Click);
            // 
            // cmiStepMoveDown
            // 
            this.cmiStepMoveDown.Enabled = false;
            this.cmiStepMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("cmiStepMoveDown.Image")));
            this.cmiStepMoveDown.Name = "cmiStepMoveDown";
            this.cmiStepMoveDown.Size = new System.Drawing.Size(192, 22);
            this.cmiStepMoveDown.Text = "Move Down";
            this.cmiStepMoveDown.Click += new System.EventHandler(this.miStepMoveDown_Click);
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            this.toolStripMenuItem12.Size = new System.Drawing.Size(189, 6);
            // 
            // cmiCut
            // 
            this.cmiCut.Enabled = false;
            this.cmiCut.Name = "cmiCut";
            this.cmiCut.Size = new System.Drawing.Size(192, 22);
            this.cmiCut.Text = "Cut";
            this.cmiCut.Click += new System.EventHandler(this.miEditCut_Click);
            // 
            // cmiCopy
            // 
            this.cmiCopy.Enabled = false;
            this.cmiCopy.Name = "cmiCopy";
            this.cmiCopy.Size = new System.Drawing.Size(192, 22);
            this.cmiCopy.Text = "Copy";
            this.cmiCopy.Click += new System.EventHandler(this.miEditCopy_Click);
            // 
            // cmiPaste
            // 
            this.cmiPaste.Enabled = false;
            this.cmiPaste.Name = "cmiPaste";
            this.cmiPaste.Size = new System.Drawing.Size(192, 22);
            this.cmiPaste.Text = "Paste";
            this.cmiPaste.Click += new System.EventHandler(this.miEditPaste_Click);
            // 
            // cmiPasteAsLink
            // 
            this.cmiPasteAsLink.Enabled = false;
            this.cmiPasteAsLink.Name = "cmiPasteAsLink";
            this.cmiPasteAsLink.Size = new System.Drawing.Size(192, 22);
            this.cmiPasteAsLink.Text = "Paste As Link";
            this.cmiPasteAsLink.Click += new System.EventHandler(this.miEditPasteAsLink_Click);
            // 
            // toolStripMenuItem29
            // 
            this.toolStripMenuItem29.Name = "toolStripMenuItem29";
            this.toolStripMenuItem29.Size = new System.Drawing.Size(189, 6);
            // 
            // cmiCopyId
            // 
            this.cmiCopyId.Enabled = false;
            this.cmiCopyId.Name = "cmiCopyId";
            this.cmiCopyId.Size = new System.Drawing.Size(192, 22);
            this.cmiCopyId.Text = "Copy Id";
            this.cmiCopyId.Click += new System.EventHandler(this.cmiCopyId_Click);
            // 
            // openDialog
            // 
            this.openDialog.DefaultExt = "cnv";
            this.openDialog.Filter = "Conversation Files|*.cnv|All Files|*.*";
            this.openDialog.Title = "Open Conversation...";
            // 
            // saveDialog
            // 
            this.saveDialog.DefaultExt = "cnv";
            this.saveDialog.Filter = "Conversation Files|*.cnv|All Files|*.*";
            this.saveDialog.Title = "Save Conversation As...";
            // 
            // menuCondition
            // 
            this.menuCondition.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmiConditionEdit,
            this.cmiConditionRemove,
            this.toolStripMenuItem18,
            this.cmiConditionClear,
            this.toolStripMenuItem24,
            this.cmiConditionSetOperator});
            this.menuCondition.Name = "menuCondition";
            this.menuCondition.Size = new System.Drawing.Size(180, 104);
            // 
            // cmiConditionEdit
            // 
            this.cmiConditionEdit.Name = "cmiConditionEdit";
            this.cmiConditionEdit.Size = new System.Drawing.Size(179, 22);
            this.cmiConditionEdit.Text = "Edit Condition";
            this.cmiConditionEdit.Click += new System.EventHandler(this.cmiConditionEdit_Click);
            // 
            // cmiConditionRemove
            // 
            this.cmiConditionRemove.Name = "cmiConditionRemove";
            this.cmiConditionRemove.Size = new System.Drawing.Size(179, 22);
            this.cmiConditionRemove.Text = "Remove Condition";
            this.cmiConditionRemove.Click += new System.EventHandler(this.cmiConditionRemove_Click);
            // 
            // toolStripMenuItem18
            // 
            this.toolStripMenuItem18.Name = "toolStripMenuItem18";
            this.toolStripMenuItem18.Size = new System.Drawing.Size(176, 6);
            // 
            // cmiConditionClear
            // 
            this.cmiConditionClear.Name = "cmiConditionClear";
            this.cmiConditionClear.Size = new System.Drawing.Size(179, 22);
            this.cmiConditionClear.Text = "Clear All Conditions";
            this.cmiConditionClear.Click += new System.EventHandler(this.cmiConditionClear_Click);
            // 
            // toolStripMenuItem24
            // 
            this.toolStripMenuItem24.Name = "toolStripMenuItem24";
            this.toolStripMenuItem24.Size = new System.Drawing.Size(176, 6);
            // 
            // cmiConditionSetOperator
            // 
            this.cmiConditionSetOperator.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmiConditionSetOperatorAnd,
            this.cmiConditionSetOperatorOr});
            this.cmiConditionSetOperator.Name = "cmiConditionSetOperator";
            this.cmiConditionSetOperator.Size = new System.Drawing.Size(179, 22);
            this.cmiConditionSetOperator.Text = "Set Operator";
            // 
            // cmiConditionSetOperatorAnd
            // 
            this.cmiConditionSetOperatorAnd.Name = "cmiConditionSetOperatorAnd";
            this.cmiConditionSetOperatorAnd.Size = new System.Drawing.Size(99, 22);
            this.cmiConditionSetOperatorAnd.Text = "AND";
            this.cmiConditionSetOperatorAnd.Click += new System.EventHandler(this.cmiConditionSetOperatorAnd_Click);
            // 
            // cmiConditionSetOperatorOr
            // 
            this.cmiConditionSetOperatorOr.Name = "cmiConditionSetOperatorOr";
            this.cmiConditionSetOperatorOr.Size = new System.Drawing.Size(99, 22);
            this.cmiConditionSetOperatorOr.Text = "OR";
            this.cmiConditionSetOperatorOr.Click += new System.EventHandler(this.cmiConditionSetOperatorOr_Click);
            // 
            // menuAction
            // 
            this.menuAction.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmiActionEdit,
            this.cmiActionRemove,
            this.toolStripMenuItem19,
            this.cmiActionClear});
            this.menuAction.Name = "contextMenuStrip2";
            this.menuAction.Size = new System.Drawing.Size(162, 76);
            // 
            // cmiActionEdit
            // 
            this.cmiActionEdit.Name = "cmiActionEdit";
            this.cmiActionEdit.Size = new System.Drawing.Size(161, 22);
            this.cmiActionEdit.Text = "Edit Action";
            this.cmiActionEdit.Click += new System.EventHandler(this.cmiActionEdit_Click);
            // 
            // cmiActionRemove
            // 
            this.cmiActionRemove.Name = "cmiActionRemove";
            this.cmiActionRemove.Size = new System.Drawing.Size(161, 22);
            this.cmiActionRemove.Text = "Remove Action";
            this.cmiActionRemove.Click += new System.EventHandler(this.cmiActionRemove_Click);
            // 
            // toolStripMenuItem19
            // 
            this.toolStripMenuItem19.Name = "toolStripMenuItem19";
            this.toolStripMenuItem19.Size = new System.Drawing.Size(158, 6);
            // 
            // cmiActionClear
            // 
            this.cmiActionClear.Name = "cmiActionClear";
            this.cmiActionClear.Size = new System.Drawing.Size(161, 22);
            this.cmiActionClear.Text = "Clear All Actions";
            this.cmiActionClear.Click += new System.EventHandler(this.cmiActionClear_Click);
            // 
            // dialogResourcePath
            // 
            this.dialogResourcePath.Description = "Select Working Directory...";
            this.dialogResourcePath.RootFolder = System.Environment.SpecialFolder.MyComputer;
            this.dialogResourcePath.ShowNewFolderButton = false;
            // 
            // dialogSetColor
            // 
            this.dialogSetColor.AnyColor = true;
            this.dialogSetColor.FullOpen = true;
            this.dialogSetColor.SolidColorOnly = true;
            // 
            // menuSpellcheck
            // 
            this.menuSpellcheck.Name = "menuSpellcheck";
            this.menuSpellcheck.Size = new System.Drawing.Size(61, 4);
            // 
            // toolTip
            // 
            this.toolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTip.ToolTipTitle = "Shortcut";
            this.toolTip.SetToolTip(this.treeConversation, "Double click a step to add the usual next step.");
            // 
            // comboScriptFunction
            // 
            this.comboScriptFunction.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboScriptFunction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboScriptFunction.FormattingEnabled = true;
            this.comboScriptFunction.Location = new System.Drawing.Point(3, 3);
            this.comboScriptFunction.Name = "comboScriptFunction";
            this.comboScriptFunction.Size = new System.Drawing.Size(765, 21);
            this.comboScriptFunction.TabIndex = 5;
            this.comboScriptFunction.SelectedIndexChanged += new System.EventHandler(this.comboScriptFunction_SelectedIndexChanged);
            // 
            // boxScriptFunction
            // 
            this.boxScriptFunction.DetectUrls = false;
            this.boxScriptFunction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.boxScriptFunction.Location = new System.Drawing.Point(3, 24);
            this.boxScriptFunction.Name = "boxScriptFunction";
            this.boxScriptFunction.ReadOnly = true;
            this.boxScriptFunction.Size = new System.Drawing.Size(765, 134);
            this.boxScriptFunction.TabIndex = 6;
            this.boxScriptFunction.Text = "";
            // 
            // formMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(779, 552);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.menuStrip);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip;
            this.Name = "formMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ConversationEditor";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.Shown += new System.EventHandler(this.formMain_Shown);
            this.Resize += new System.EventHandler(this.FormMain_Resize);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeConversation)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.menuStep.ResumeLayout(false);
            this.menuCondition.ResumeLayout(false);
            this.menuAction.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem miFile;
        private System.Windows.Forms.ToolStripMenuItem miFileNew;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem miFileOpen;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem miFileSave;
        private System.Windows.Forms.ToolStripMenuItem miFileSaveAs;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem miFileExit;
        private System.Windows.Forms.ToolStripMenuItem miHelp;
        private System.Windows.Forms.ToolStripMenuItem miHelpOnlineHelp;
        private System.Windows.Forms.ToolStripMenuItem miHelpAbout;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton tbNew;
        private System.Windows.Forms.ToolStripButton tbOpen;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tbSave;
        private System.Windows.Forms.ToolStripButton tbSaveAs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tbAddSpeech;
        private System.Windows.Forms.ToolStripButton tbAddContinue;
        private System.Windows.Forms.ToolStripMenuItem miEdit;
        private System.Windows.Forms.ToolStripMenuItem miEditUndo;
        private System.Windows.Forms.ToolStripMenuItem miEditRedo;
        private System.Windows.Forms.ToolStripButton tbRedo;
        private System.Windows.Forms.ToolStripButton tbUndo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton tbMoveUp;
        private System.Windows.Forms.ToolStripButton tbMoveDown;
        private System.Windows.Forms.ToolStripButton tbDeleteSelected;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem miEditCut;
        private System.Windows.Forms.ToolStripMenuItem miEditCopy;
        private System.Windows.Forms.ToolStripMenuItem miEditPaste;
        private System.Windows.Forms.ToolStripButton tbAddGeneric;
        private System.Windows.Forms.ToolStripStatusLabel labelStatus;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem miFileQuestWizard;
        private System.Windows.Forms.ToolStripMenuItem miConversation;
        private System.Windows.Forms.ToolStripMenuItem miConversationAddSpeech;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem miConversationDeleteSelected;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem miConversationMoveUp;
        private System.Windows.Forms.ToolStripMenuItem miConversationMoveDown;
        private BrightIdeasSoftware.TreeListView treeConversation;
        private BrightIdeasSoftware.OLVColumn columnCondition;
        private BrightIdeasSoftware.OLVColumn columnAction;
        private BrightIdeasSoftware.OLVColumn columnText;
        private System.Windows.Forms.ContextMenuStrip menuStep;
        private System.Windows.Forms.ToolStripMenuItem cmiStepChangeType;
        private System.Windows.Forms.ToolStripMenuItem cmiStepChangeTypeSpeech;
        private System.Windows.Forms.ToolStripMenuItem cmiStepChangeTypeContinue;
        private System.Windows.Forms.ToolStripMenuItem cmiStepChangeTypeAccept;
        private System.Windows.Forms.ToolStripMenuItem cmiStepChangeTypeDecline;
        private System.Windows.Forms.ToolStripMenuItem cmiStepChangeTypeEndConversation;
        private System.Windows.Forms.ToolStripMenuItem cmiStepChangeTypeGeneric;
        private System.Windows.Forms.ToolStripMenuItem cmiStepAddSpeech;
        private System.Windows.Forms.ToolStripMenuItem cmiStepAddContinue;
        private System.Windows.Forms.ToolStripMenuItem cmiStepAddDecline;
        private System.Windows.Forms.ToolStripMenuItem cmiStepAddAccept;
        private System.Windows.Forms.ToolStripMenuItem cmiStepAddEndConversation;
        private System.Windows.Forms.ToolStripMenuItem cmiStepAddGeneric;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem10;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem11;
        private System.Windows.Forms.ToolStripMenuItem cmiStepMoveUp;
        private System.Windows.Forms.ToolStripMenuItem cmiStepMoveDown;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem12;
        private System.Windows.Forms.ToolStripMenuItem cmiCut;
        private System.Windows.Forms.ToolStripMenuItem cmiCopy;
        private System.Windows.Forms.ToolStripMenuItem cmiPaste;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripMenuItem miConversationAddContinue;
        private System.Windows.Forms.ToolStripMenuItem miConversationAddAccept;
        private System.Windows.Forms.ToolStripMenuItem miConversationAddDecline;
        private System.Windows.Forms.ToolStripMenuItem miConversationAddEndConversation;
        private System.Windows.Forms.ToolStripMenuItem miConversationAddGeneric;
        private System.Windows.Forms.ToolStripButton tbAddAccept;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton tbAddDecline;
        private System.Windows.Forms.ToolStripButton tbAddEndConversation;
        private System.Windows.Forms.OpenFileDialog openDialog;
        private System.Windows.Forms.SaveFileDialog saveDialog;
        private System.Windows.Forms.ToolStripMenuItem miFileClose;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem miFileOpenRecent;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem13;
        private System.Windows.Forms.ToolStripMenuItem cmiStepDelete;
        private System.Windows.Forms.ToolStripMenuItem miConversationChangeType;
        private System.Windows.Forms.ToolStripMenuItem miConversationChangeTypeSpeech;
        private System.Windows.Forms.ToolStripMenuItem miConversationChangeTypeContinue;
        private System.Windows.Forms.ToolStripMenuItem miConversationChangeTypeAccept;
        private System.Windows.Forms.ToolStripMenuItem miConversationChangeTypeDecline;
        private System.Windows.Forms.ToolStripMenuItem miConversationChangeTypeEndConversation;
        private System.Windows.Forms.ToolStripMenuItem miConversationChangeTypeGeneric;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem14;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ToolStripMenuItem miView;
        private System.Windows.Forms.ToolStripMenuItem miViewSetColors;
        private System.Windows.Forms.ToolStripMenuItem miViewSetColorSpeech;
        private System.Windows.Forms.ToolStripMenuItem miViewSetColorContinue;
        private System.Windows.Forms.ToolStripMenuItem miViewSetColorAccept;
        private System.Windows.Forms.ToolStripMenuItem miViewSetColorDecline;
        private System.Windows.Forms.ToolStripMenuItem miViewSetColorEnd;
        private System.Windows.Forms.ToolStripMenuItem miViewSetColorGeneric;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem16;
        private System.Windows.Forms.ToolStripMenuItem miViewSetColorObjective;
        private System.Windows.Forms.ToolStripMenuItem miViewSetColorReward;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem15;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem17;
        private System.Windows.Forms.ToolStripMenuItem miViewSetColorWarning;
        private System.Windows.Forms.ToolStripMenuItem miTools;
        private System.Windows.Forms.ToolStripMenuItem miToolLocalizationManager;
        private System.Windows.Forms.ContextMenuStrip menuCondition;
        private System.Windows.Forms.ContextMenuStrip menuAction;
        private System.Windows.Forms.ToolStripMenuItem cmiConditionClear;
        private System.Windows.Forms.ToolStripMenuItem cmiActionClear;
        private System.Windows.Forms.ToolStripMenuItem cmiConditionEdit;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem18;
        private System.Windows.Forms.ToolStripMenuItem cmiActionEdit;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem19;
        private System.Windows.Forms.ToolStripMenuItem miViewShowAllWarnings;
        private System.Windows.Forms.ToolStripMenuItem miEditPasteAsLink;
        private System.Windows.Forms.ToolStripMenuItem miToolsViewQuests;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem20;
        private System.Windows.Forms.ToolStripMenuItem miToolsSetResourcePath;
        private System.Windows.Forms.FolderBrowserDialog dialogResourcePath;
        private System.Windows.Forms.ToolStripMenuItem miViewSetColorLink;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem21;
        private System.Windows.Forms.ToolStripMenuItem miViewSetColorsReset;
        private System.Windows.Forms.ColorDialog dialogSetColor;
        private System.Windows.Forms.ToolStripMenuItem miViewSetColorCondition;
        private System.Windows.Forms.ToolStripMenuItem miViewSetColorAction;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem22;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem23;
        private System.Windows.Forms.ToolStripMenuItem cmiConditionSetOperator;
        private System.Windows.Forms.ToolStripMenuItem cmiConditionSetOperatorAnd;
        private System.Windows.Forms.ToolStripMenuItem cmiConditionSetOperatorOr;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.ToolStripMenuItem cmiStepChangeFlags;
        private System.Windows.Forms.ToolStripMenuItem cmiStepOnceOnly;
        private System.Windows.Forms.ToolStripMenuItem cmiStepAlwaysShow;
        private System.Windows.Forms.ToolStripMenuItem cmiConditionRemove;
        private System.Windows.Forms.ToolStripMenuItem cmiActionRemove;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem24;
        private System.Windows.Forms.RichTextBox boxText;
        private System.Windows.Forms.ContextMenuStrip menuSpellcheck;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem miToolsDictionary;
        private System.Windows.Forms.ToolStripMenuItem miConversationTest;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem25;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem26;
        private System.Windows.Forms.ToolStripMenuItem miToolsSetFileAssociation;
        private System.Windows.Forms.ToolStripMenuItem cmiStepUnimportant;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ToolStripMenuItem miViewHints;
        private System.Windows.Forms.ToolStripButton tbAddRandom;
        private System.Windows.Forms.ToolStripMenuItem miConversationAddRandom;
        private System.Windows.Forms.ToolStripMenuItem miConversationChangeTypeRandom;
        private System.Windows.Forms.ToolStripMenuItem cmiStepAddRandom;
        private System.Windows.Forms.ToolStripMenuItem cmiStepChangeTypeRandom;
        private System.Windows.Forms.ToolStripMenuItem cmiPasteAsLink;
        private System.Windows.Forms.ToolStripMenuItem miOptions;
        private System.Windows.Forms.ToolStripMenuItem miOptionsCheckSpelling;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem27;
        private System.Windows.Forms.ToolStripMenuItem cmiStepSetVoiceover;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem28;
        private System.Windows.Forms.ToolStripMenuItem miConversationSetVoiceover;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem29;
        private System.Windows.Forms.ToolStripMenuItem cmiCopyId;
        private System.Windows.Forms.ToolStripMenuItem cmiStepClearVoiceover;
        private System.Windows.Forms.ToolStripMenuItem miConversationChangeFlags;
        private System.Windows.Forms.ToolStripMenuItem miConversationOnceOnly;
        private System.Windows.Forms.ToolStripMenuItem miConversationAlwaysShow;
        private System.Windows.Forms.ToolStripMenuItem miConversationUnimportant;
        private System.Windows.Forms.ToolStripComboBox tbMod;
        private System.Windows.Forms.ToolStripComboBox comboLanguage;
        private System.Windows.Forms.RichTextBox boxScriptFunction;
        private System.Windows.Forms.ComboBox comboScriptFunction;
    }
}

using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Common;

namespace ConversationEditor
{
    /// <summary>
    /// Makes a conversation from a quest: the writer picks a quest of the build directory or of
    /// the chosen mod and gives a title, and OK builds the template in the current language.
    /// </summary>
    public class FormWizard : Form
    {
        private ListView listQuests;
        private TextBox boxTitle;
        private Button buttonOK;
        private Button buttonCancel;

        private Conversation conversation;

        /// <summary>
        /// modName "" stands for the base game, whose quests alone are listed then.
        /// </summary>
        public FormWizard( string resourcePath, string modName )
        {
            Label labelQuest = new Label();
            labelQuest.Text = "Quest:";
            labelQuest.Location = new Point( 12, 9 );
            labelQuest.AutoSize = true;

            this.listQuests = new ListView();
            this.listQuests.Location = new Point( 12, 25 );
            this.listQuests.Size = new Size( 360, 200 );
            this.listQuests.View = View.Details;
            this.listQuests.FullRowSelect = true;
            this.listQuests.MultiSelect = false;
            this.listQuests.HideSelection = false;
            this.listQuests.Columns.Add( "Quest", 280 );
            this.listQuests.Columns.Add( "Tasks", 60 );
            this.listQuests.SelectedIndexChanged += this.listQuests_SelectedIndexChanged;

            this.AddQuests( resourcePath );
            if ( modName != "" )
            {
                this.AddQuests( Path.Combine( Path.Combine( resourcePath, "mods" ), modName ) );
            }

            Label labelTitle = new Label();
            labelTitle.Text = "Title:";
            labelTitle.Location = new Point( 12, 235 );
            labelTitle.AutoSize = true;

            this.boxTitle = new TextBox();
            this.boxTitle.Location = new Point( 12, 251 );
            this.boxTitle.Size = new Size( 360, 20 );

            this.buttonOK = new Button();
            this.buttonOK.Text = "OK";
            this.buttonOK.Location = new Point( 216, 285 );
            this.buttonOK.Enabled = false;
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Click += this.buttonOK_Click;

            this.buttonCancel = new Button();
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Location = new Point( 297, 285 );
            this.buttonCancel.DialogResult = DialogResult.Cancel;

            this.Controls.Add( labelQuest );
            this.Controls.Add( this.listQuests );
            this.Controls.Add( labelTitle );
            this.Controls.Add( this.boxTitle );
            this.Controls.Add( this.buttonOK );
            this.Controls.Add( this.buttonCancel );
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size( 384, 320 );
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Conversation Wizard";
        }

        /// <summary>
        /// Null unless the dialog closed with OK.
        /// </summary>
        public Conversation GetConversation()
        {
            return this.conversation;
        }

        /// <summary>
        /// Lists every .qst file in the folders below folder, named by its path relative to folder
        /// with '/' separators. The mods folder is left out: its quests belong to the mods.
        /// </summary>
        private void AddQuests( string folder )
        {
            if ( !Directory.Exists( folder ) )
            {
                return;
            }
            string[] files = Directory.GetFiles( folder, "*.qst", SearchOption.AllDirectories );
            Array.Sort( files, StringComparer.OrdinalIgnoreCase );
            for ( int i = 0; i < files.Length; ++i )
            {
                string name = files[i].Substring( folder.Length ).Replace( '\\', '/' ).TrimStart( '/' );
                if ( name.StartsWith( "mods/", StringComparison.OrdinalIgnoreCase ) )
                {
                    continue;
                }
                var quest = new QuestReference( name, new QuestInfo( files[i] ).GetNumTasks() );
                ListViewItem item = new ListViewItem( new string[] { quest.name, quest.tasks.ToString() } );
                item.Tag = quest;
                this.listQuests.Items.Add( item );
            }
        }

        private void listQuests_SelectedIndexChanged( object sender, EventArgs e )
        {
            this.buttonOK.Enabled = this.listQuests.SelectedItems.Count > 0;
        }

        /// <summary>
        /// The template: a root with the title; a Speech offering the quest, holding an Accept that
        /// starts it at task 0 and a Decline; then for each task a Speech, shown while the quest is
        /// at that task, holding an End. Every text but the title is left empty.
        /// </summary>
        private void buttonOK_Click( object sender, EventArgs e )
        {
            var quest = (QuestReference)this.listQuests.SelectedItems[0].Tag;
            Language language = App.GetLanguage();
            this.conversation = new Conversation( language, this.boxTitle.Text );

            var offer = this.conversation.AddStep( ConversationStep.CreateSpeech( language, "" ) );
            var accept = offer.AddStep( ConversationStep.CreateAccept( language, "" ) );
            var action = new ScriptableAction_QuestTask();
            action.SetQuest( quest.name );
            action.SetTask( 0 );
            accept.AddAction( action );
            offer.AddStep( ConversationStep.CreateDecline( language, "" ) );

            for ( int i = 0; i < quest.tasks; ++i )
            {
                var speech = this.conversation.AddStep( ConversationStep.CreateSpeech( language, "" ) );
                var condition = new ScriptableCondition_QuestTask();
                condition.SetQuest( quest.name );
                condition.SetTask( i );
                speech.AddCondition( condition );
                speech.AddStep( ConversationStep.CreateEnd( language, "" ) );
            }
        }
    }
}

/*
 * Lets the user step through a conversation in a dialog. A text box shows the current step's text
 * in the application language, and a clickable label for each reply child is stacked below it.
 * ConversationTester holds the current position. Clicking a label hands that label's step to the
 * tester, and the whole display is then rebuilt from the tester's current step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ConversationEditor
{
    public class formTestConversation : System.Windows.Forms.Form
    {
        /// <summary>
        /// Keeps track of the walk through the conversation; this form only reads its current step
        /// and forwards the user's choices.
        /// </summary>
        private ConversationTester tester;

        /// <summary>
        /// Labels created for the current replies, kept so the next rebuild can remove and dispose
        /// them.
        /// </summary>
        private List<Control> optionControls;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.TextBox boxText;

        public formTestConversation(Conversation conversation)
        {
            InitializeComponent();

            this.tester = new ConversationTester( conversation );
            this.optionControls = new List<Control>();
            this.UpdateStep();
        }

        /// <summary>
        /// Rebuilds the option labels from scratch. The previous labels are removed and disposed
        /// first so replies from an earlier step do not stay on the form.
        /// </summary>
        public void UpdateStep()
        {
            var step = tester.GetStep();
            this.boxText.Text = step.GetText( App.GetLanguage() );

            for ( int i = 0; i < this.optionControls.Count; ++i )
            {
                this.Controls.Remove( this.optionControls[i] );
                this.optionControls[i].Dispose();
            }
            this.optionControls.Clear();

            var steps = step.GetSteps();

            int count = 0;
            // Only Accept, Decline, Continue, End and Link children get a label; Speech, Random,
            // Generic and Node children are not shown.
            for ( int i = 0; i < steps.Count; ++i )
            {
                var type = steps[i].GetStepType();

                bool valid = false;
                if ( type == ConversationStep.Type.Accept )
                {
                    valid = true;
                }
                else if ( type == ConversationStep.Type.Decline )
                {
                    valid = true;
                }
                else if ( type == ConversationStep.Type.Continue )
                {
                    valid = true;
                }
                else if ( type == ConversationStep.Type.End )
                {
                    valid = true;
                }
                else if ( type == ConversationStep.Type.Link )
                {
                    valid = true;
                }
                if ( valid )
                {
                    Label label = new Label();
                    // A Link shows the text of the reply it stands for.
                    label.Text = ( type == ConversationStep.Type.Link ? steps[i].GetLink() : steps[i] ).GetText( App.GetLanguage() );
                    label.Left = this.boxText.Left;
                    // Labels are spaced 30 pixels apart, starting 8 pixels below the text box.
                    // count only advances for shown children, so hidden children leave no gaps.
                    label.Top = this.boxText.Bottom + 8 + count * 30;
                    // The label's Tag carries its step, so OptionClicked can pass that step to the
                    // tester.
                    label.Tag = steps[i];
                    label.Click += this.OptionClicked;
                    this.Controls.Add( label );
                    this.optionControls.Add( label );
                    ++count;
                }
            }
        }

        private void OptionClicked( object sender, EventArgs args )
        {
            var label = (Label)sender;
            tester.SelectOption( (ConversationStep)label.Tag );
            this.UpdateStep();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonClose = new System.Windows.Forms.Button();
            this.boxText = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point( 280, 207 );
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size( 75, 23 );
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // boxText
            // 
            this.boxText.Location = new System.Drawing.Point( 12, 12 );
            this.boxText.Multiline = true;
            this.boxText.Name = "boxText";
            this.boxText.Size = new System.Drawing.Size( 343, 96 );
            this.boxText.TabIndex = 2;
            // 
            // formTestConversation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size( 367, 242 );
            this.Controls.Add( this.boxText );
            this.Controls.Add( this.buttonClose );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "formTestConversation";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Test Conversation";
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion

    }
}

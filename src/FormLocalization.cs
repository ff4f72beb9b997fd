using System;
using System.Drawing;
using System.Windows.Forms;
using Common;

namespace ConversationEditor
{
    /// <summary>
    /// The texts of every language side by side: one row for each step that has text, in the
    /// conversation's order, one column for each language. OK writes the changes back.
    /// </summary>
    public class FormLocalization : Form
    {
        private DataGridView gridTexts;
        private Button buttonOK;
        private Button buttonCancel;

        public FormLocalization()
        {
            // The size comes first: anchored controls keep their distances to the edges they
            // have when added.
            this.ClientSize = new Size( 760, 402 );

            this.gridTexts = new DataGridView();
            this.gridTexts.Location = new Point( 12, 12 );
            this.gridTexts.Size = new Size( 736, 347 );
            this.gridTexts.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridTexts.AllowUserToAddRows = false;
            this.gridTexts.AllowUserToDeleteRows = false;
            this.gridTexts.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.gridTexts.RowHeadersWidth = 150;

            for ( int i = 0; i < 6; ++i )
            {
                var column = new DataGridViewTextBoxColumn();
                column.HeaderText = ( (Language)i ).ToString();
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                this.gridTexts.Columns.Add( column );
            }

            // The row header shows the step's type so rows without text can be told apart.
            var steps = App.GetConversation().GetSteps();
            for ( int i = 0; i < steps.Count; ++i )
            {
                if ( steps[i].GetTag( App.GetLanguage() ) != null )
                {
                    var row = this.gridTexts.Rows[this.gridTexts.Rows.Add()];
                    row.Tag = steps[i];
                    row.HeaderCell.Value = steps[i].GetTypeString();
                    for ( int j = 0; j < 6; ++j )
                    {
                        row.Cells[j].Value = steps[i].GetText( (Language)j );
                    }
                }
            }

            this.buttonOK = new Button();
            this.buttonOK.Text = "OK";
            this.buttonOK.Location = new Point( 592, 367 );
            this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Click += this.buttonOK_Click;

            this.buttonCancel = new Button();
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Location = new Point( 673, 367 );
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancel.DialogResult = DialogResult.Cancel;

            this.Controls.Add( this.gridTexts );
            this.Controls.Add( this.buttonOK );
            this.Controls.Add( this.buttonCancel );
            this.CancelButton = this.buttonCancel;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Localization Manager";
        }

        /// <summary>
        /// Only texts that differ are written, and the conversation is marked changed only when
        /// one did.
        /// </summary>
        private void buttonOK_Click( object sender, EventArgs e )
        {
            this.gridTexts.EndEdit();

            bool changed = false;
            for ( int i = 0; i < this.gridTexts.Rows.Count; ++i )
            {
                var row = this.gridTexts.Rows[i];
                var step = (ConversationStep)row.Tag;
                for ( int j = 0; j < 6; ++j )
                {
                    // An emptied cell holds null or DBNull; both become "".
                    string text = Convert.ToString( row.Cells[j].Value );
                    if ( text != step.GetText( (Language)j ) )
                    {
                        step.SetText( (Language)j, text );
                        changed = true;
                    }
                }
            }
            if ( changed )
            {
                App.SetChanged();
            }
        }
    }
}

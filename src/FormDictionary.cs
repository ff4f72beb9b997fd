/*
 * Builds a fixed-size modal dialog from the given word list and keeps the list control in a field,
 * so GetRemovedWords can read the checks after the dialog closes. The OK and Cancel buttons close
 * the dialog through their DialogResult values, with no click handlers.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ConversationEditor
{
    /// <summary>
    /// Lists the custom dictionary's words; the checked ones are to be removed. After OK,
    /// GetRemovedWords gives them.
    /// </summary>
    public class FormDictionary : Form
    {
        private CheckedListBox listWords = new CheckedListBox();

        public FormDictionary( List<string> words )
        {
            this.Text = "Custom Dictionary";
            this.ClientSize = new Size( 300, 320 );
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;

            Label label = new Label();
            label.Text = "Check the words to remove:";
            label.SetBounds( 12, 12, 276, 20 );

            this.listWords.SetBounds( 12, 36, 276, 236 );
            // One click toggles an item's check, without first selecting the item.
            this.listWords.CheckOnClick = true;
            // The list shows items alphabetically whatever the input order, and a word passed
            // twice shows twice.
            this.listWords.Sorted = true;
            for ( int i = 0; i < words.Count; ++i )
            {
                this.listWords.Items.Add( words[i] );
            }

            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds( 132, 284, 75, 24 );

            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds( 213, 284, 75, 24 );

            this.Controls.Add( label );
            this.Controls.Add( this.listWords );
            this.Controls.Add( ok );
            this.Controls.Add( cancel );
            // Enter presses OK and Esc presses Cancel.
            this.AcceptButton = ok;
            this.CancelButton = cancel;
        }

        /// <summary>
        /// Returns an empty list when nothing is checked; the words come back in the list's sorted
        /// order.
        /// </summary>
        public List<string> GetRemovedWords()
        {
            var words = new List<string>();
            foreach ( object item in this.listWords.CheckedItems )
            {
                // Every item is one of the strings added in the constructor, so the cast holds.
                words.Add( (string)item );
            }
            return words;
        }
    }
}

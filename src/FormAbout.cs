/*
 * Builds a fixed-size modal About dialog in code, showing the executing assembly's name and
 * version above a single OK button.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace ConversationEditor
{
    /// <summary>
    /// Help > About: the program's name and version, read from the assembly.
    /// </summary>
    public class FormAbout : Form
    {
        public FormAbout()
        {
            AssemblyName assembly = Assembly.GetExecutingAssembly().GetName();

            this.Text = "About";
            this.ClientSize = new Size( 280, 110 );
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;

            Label label = new Label();
            label.Text = assembly.Name + "\nVersion " + assembly.Version;
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.SetBounds( 12, 12, 256, 50 );

            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            // An x of 102 centres the 75-wide button in the 280-wide client area, since (280 - 75)
            // / 2 = 102.
            ok.SetBounds( 102, 74, 75, 24 );

            this.Controls.Add( label );
            this.Controls.Add( ok );
            // With OK as both accept and cancel button, Enter and Escape each click it and close
            // the dialog with DialogResult.OK.
            this.AcceptButton = ok;
            this.CancelButton = ok;
        }
    }
}

using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ConversationEditor;

namespace Common
{
    /// <summary>
    /// Picks a file of the build directory as a folder tree. Only files that match the filter are
    /// shown, and only folders that contain some. Files of the mod's folder mods/&lt;modName&gt;
    /// join the same tree under the same relative paths.
    /// </summary>
    public class FormResourcePicker : Form
    {
        private TreeView tree;
        private Label labelInfo;
        private Button buttonOK;
        private Button buttonCancel;
        private bool viewer;
        private string selected = "";

        /// <summary>
        /// includeMod: whether the mod's folder resourcePath/mods/&lt;modName&gt; is searched too
        /// (when modName is not ""). The build directory's own mods folder is never listed.
        /// </summary>
        public FormResourcePicker( string resourcePath, string modName, string filter, bool includeMod )
        {
            this.tree = new TreeView();
            this.tree.Bounds = new Rectangle( 12, 12, 360, 320 );
            this.tree.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tree.PathSeparator = "/";
            this.tree.Sorted = true;
            this.tree.HideSelection = false;
            this.tree.AfterSelect += this.TreeAfterSelect;

            this.labelInfo = new Label();
            this.labelInfo.Bounds = new Rectangle( 12, 341, 360, 20 );
            this.labelInfo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            this.buttonOK = new Button();
            this.buttonOK.Text = "OK";
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Bounds = new Rectangle( 216, 365, 75, 23 );
            this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOK.Enabled = false;

            this.buttonCancel = new Button();
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Bounds = new Rectangle( 297, 365, 75, 23 );
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            this.ClientSize = new Size( 384, 400 );
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.Controls.Add( this.tree );
            this.Controls.Add( this.labelInfo );
            this.Controls.Add( this.buttonOK );
            this.Controls.Add( this.buttonCancel );
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;

            // The mod's files go in first, so a file in both places stands for the mod's copy.
            if ( includeMod && modName != "" )
            {
                this.AddFolder( this.tree.Nodes, Path.Combine( resourcePath, "mods", modName ), filter, false );
            }
            this.AddFolder( this.tree.Nodes, resourcePath, filter, true );
        }

        /// <summary>
        /// Adds the folder's matching files and the subfolders that contain some to nodes, merging
        /// with nodes already there. A file node's Tag is its full path. skipMods leaves out the
        /// subfolder "mods". True when anything matched.
        /// </summary>
        private bool AddFolder( TreeNodeCollection nodes, string folder, string filter, bool skipMods )
        {
            if ( !Directory.Exists( folder ) )
            {
                return false;
            }
            bool found = false;
            foreach ( string sub in Directory.GetDirectories( folder ) )
            {
                string name = Path.GetFileName( sub );
                if ( skipMods && name == "mods" )
                {
                    continue;
                }
                TreeNode node = nodes[name];
                bool created = node == null;
                if ( created )
                {
                    node = nodes.Add( name, name );
                }
                if ( this.AddFolder( node.Nodes, sub, filter, false ) )
                {
                    found = true;
                }
                else if ( created )
                {
                    node.Remove();
                }
            }
            foreach ( string file in Directory.GetFiles( folder, filter ) )
            {
                string name = Path.GetFileName( file );
                if ( nodes[name] == null )
                {
                    nodes.Add( name, name ).Tag = file;
                }
                found = true;
            }
            return found;
        }

        /// <summary>
        /// A viewer has only a Close button, and shows the number of tasks of a selected .qst file.
        /// </summary>
        public void SetViewerMode()
        {
            this.viewer = true;
            this.buttonOK.Visible = false;
            this.buttonCancel.Text = "Close";
        }

        public void SetTitle( string title )
        {
            this.Text = title;
        }

        /// <summary>
        /// Expands every folder.
        /// </summary>
        public void SetAutoExpand()
        {
            this.tree.ExpandAll();
        }

        /// <summary>
        /// Selects the file at path, relative with '/' or '\' separators, when it is in the tree.
        /// </summary>
        public void SetSelected( string path )
        {
            TreeNodeCollection nodes = this.tree.Nodes;
            TreeNode node = null;
            string[] parts = path.Split( '/', '\\' );
            for ( int i = 0; i < parts.Length; ++i )
            {
                node = nodes[parts[i]];
                if ( node == null )
                {
                    return;
                }
                nodes = node.Nodes;
            }
            this.tree.SelectedNode = node;
            node.EnsureVisible();
        }

        /// <summary>
        /// The picked file's path relative to the folder it was found in, with '/' separators, or
        /// "" when no file is selected.
        /// </summary>
        public string GetResourcePath()
        {
            return this.selected;
        }

        private void TreeAfterSelect( object sender, TreeViewEventArgs e )
        {
            // Kept here because Mono's TreeView goes back to an earlier SelectedNode when the
            // dialog closes.
            string file = (string)e.Node.Tag;
            this.selected = file != null ? e.Node.FullPath : "";
            this.buttonOK.Enabled = file != null;
            this.labelInfo.Text = "";
            if ( this.viewer && file != null && file.EndsWith( ".qst", StringComparison.OrdinalIgnoreCase ) )
            {
                this.labelInfo.Text = string.Format( "Tasks: {0}", new QuestInfo( file ).GetNumTasks() );
            }
        }
    }
}

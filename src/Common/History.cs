using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Common
{
    /// <summary>
    /// The recently used files, the most recent first, without repeats and at most the count given
    /// when made. The file keeps one path a line.
    /// </summary>
    public class History
    {
        private int maxCount;
        private List<string> paths = new List<string>();

        public History( int count )
        {
            this.maxCount = count;
        }

        /// <summary>
        /// Moves the path to the front; the oldest entry drops off past the limit.
        /// </summary>
        public void Add( string path )
        {
            this.paths.Remove( path );
            this.paths.Insert( 0, path );
            if ( this.paths.Count > this.maxCount )
            {
                this.paths.RemoveAt( this.paths.Count - 1 );
            }
        }

        public void Remove( string path )
        {
            this.paths.Remove( path );
        }

        /// <summary>
        /// A missing file leaves the list empty.
        /// </summary>
        public void Read( string path )
        {
            this.paths.Clear();
            if ( File.Exists( path ) )
            {
                string[] lines = File.ReadAllLines( path );
                for ( int i = lines.Length - 1; i >= 0; --i )
                {
                    if ( lines[i].Trim() != "" )
                    {
                        this.Add( lines[i].Trim() );
                    }
                }
            }
        }

        public void Write( string path )
        {
            Directory.CreateDirectory( Path.GetDirectoryName( Path.GetFullPath( path ) ) );
            File.WriteAllLines( path, this.paths.ToArray() );
        }

        /// <summary>
        /// One item a path under the menu item, each raising onClick; the item is disabled while
        /// the list is empty.
        /// </summary>
        public void SetupDropdownMenu( ToolStripMenuItem menu, EventHandler onClick )
        {
            menu.DropDownItems.Clear();
            for ( int i = 0; i < this.paths.Count; ++i )
            {
                menu.DropDownItems.Add( this.paths[i], null, onClick );
            }
            menu.Enabled = this.paths.Count > 0;
        }
    }
}

// Stands in for the ObjectListView library; it is not that library. Only what the editor calls is here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    /// <summary>
    /// Shows a tree as rows: the roots and, under each expanded model, its children, in pre-order
    /// and indented by depth. Models are compared by reference. Children are read again whenever
    /// rows are rebuilt, so RefreshObject after a change to a model's children shows them.
    /// </summary>
    public class TreeListView : ObjectListView
    {
        private IEnumerable roots;
        private readonly HashSet<object> expanded = new HashSet<object>( new ReferenceComparer() );
        private bool rebuilding;
        private bool expanderClicked;

        public Func<object, bool> CanExpandGetter { get; set; }
        public Func<object, IEnumerable> ChildrenGetter { get; set; }

        /// <summary>
        /// The roots; setting it collapses everything and rebuilds the rows. null empties the list.
        /// </summary>
        public IEnumerable Objects
        {
            get { return this.roots; }
            set
            {
                this.roots = value;
                this.expanded.Clear();
                this.BuildList();
            }
        }

        internal bool CanExpand( object model )
        {
            return this.CanExpandGetter != null && this.CanExpandGetter( model );
        }

        internal bool IsExpanded( object model )
        {
            return this.expanded.Contains( model );
        }

        public void Expand( object model )
        {
            if ( this.CanExpand( model ) && this.expanded.Add( model ) )
            {
                this.RefreshObject( model );
            }
        }

        public void ExpandAll()
        {
            if ( this.roots != null )
            {
                foreach ( object model in this.roots )
                {
                    this.ExpandBranch( model );
                }
            }
            this.BuildList();
        }

        private void ExpandBranch( object model )
        {
            if ( this.CanExpand( model ) )
            {
                this.expanded.Add( model );
                foreach ( object child in this.ChildrenGetter( model ) )
                {
                    this.ExpandBranch( child );
                }
            }
        }

        /// <summary>
        /// Rebuilds every row, keeping what is expanded and selected.
        /// </summary>
        public void BuildList()
        {
            List<ListViewItem> rows = new List<ListViewItem>();
            this.AddRows( rows, this.roots, 0 );
            this.ReplaceRows( 0, this.Items.Count, rows );
        }

        /// <summary>
        /// Reads model's children again and rebuilds the rows below it. Nothing happens when model
        /// has no row.
        /// </summary>
        public void RefreshObject( object model )
        {
            int index = this.IndexOfModel( model );
            if ( index < 0 )
            {
                return;
            }
            OLVListItem item = (OLVListItem)this.Items[index];
            int end = index + 1;
            while ( end < this.Items.Count && ( (OLVListItem)this.Items[end] ).Depth > item.Depth )
            {
                end++;
            }
            List<ListViewItem> rows = new List<ListViewItem>();
            if ( this.IsExpanded( model ) && this.CanExpand( model ) )
            {
                this.AddRows( rows, this.ChildrenGetter( model ), item.Depth + 1 );
            }
            this.ReplaceRows( index + 1, end - index - 1, rows );
            this.Invalidate( item.Bounds );
        }

        private void AddRows( List<ListViewItem> rows, IEnumerable models, int depth )
        {
            if ( models == null )
            {
                return;
            }
            foreach ( object model in models )
            {
                OLVListItem item = new OLVListItem( model );
                item.Depth = depth;
                for ( int i = 1; i < this.Columns.Count; i++ )
                {
                    item.SubItems.Add( "" );
                }
                rows.Add( item );
                if ( this.IsExpanded( model ) && this.CanExpand( model ) )
                {
                    this.AddRows( rows, this.ChildrenGetter( model ), depth + 1 );
                }
            }
        }

        /// <summary>
        /// Puts rows in place of count rows from first. The selected model stays selected if it
        /// still has a row; SelectedIndexChanged is raised once, only when the selection or its row
        /// changed.
        /// </summary>
        private void ReplaceRows( int first, int count, List<ListViewItem> rows )
        {
            object selected = this.SelectedObject;
            int selectedIndex = this.SelectedIndex;
            this.rebuilding = true;
            this.BeginUpdate();
            if ( first == 0 && count == this.Items.Count )
            {
                this.Items.Clear();
            }
            for ( int i = first + count - 1; i >= first && i < this.Items.Count; i-- )
            {
                this.Items.RemoveAt( i );
            }
            if ( first == this.Items.Count )
            {
                this.Items.AddRange( rows.ToArray() );
            }
            else
            {
                for ( int i = 0; i < rows.Count; i++ )
                {
                    this.Items.Insert( first + i, rows[i] );
                }
            }
            int index = this.IndexOfModel( selected );
            if ( index >= 0 && !this.Items[index].Selected )
            {
                this.Items[index].Selected = true;
                this.Items[index].Focused = true;
            }
            this.EndUpdate();
            this.rebuilding = false;
            if ( !ReferenceEquals( selected, this.SelectedObject ) || selectedIndex != this.SelectedIndex )
            {
                this.OnSelectedIndexChanged( EventArgs.Empty );
            }
        }

        protected override void OnSelectedIndexChanged( EventArgs e )
        {
            if ( !this.rebuilding )
            {
                base.OnSelectedIndexChanged( e );
            }
        }

        /// <summary>
        /// A click on a row's expander opens or closes it; it neither edits nor double-clicks.
        /// </summary>
        protected override void OnMouseDown( MouseEventArgs e )
        {
            OLVListItem item = this.GetItemAt( e.X, e.Y ) as OLVListItem;
            int x = item == null ? -1 : e.X - item.Bounds.X - item.Depth * TreeRenderer.Indent;
            this.expanderClicked = e.Button == MouseButtons.Left && x >= 0 && x < TreeRenderer.Indent && this.CanExpand( item.RowObject );
            if ( this.expanderClicked )
            {
                if ( !this.expanded.Remove( item.RowObject ) )
                {
                    this.expanded.Add( item.RowObject );
                }
                this.RefreshObject( item.RowObject );
                this.editableModel = null;
            }
            base.OnMouseDown( e );
        }

        protected override void OnDoubleClick( EventArgs e )
        {
            if ( !this.expanderClicked )
            {
                base.OnDoubleClick( e );
            }
        }

        private class ReferenceComparer : IEqualityComparer<object>
        {
            bool IEqualityComparer<object>.Equals( object a, object b )
            {
                return ReferenceEquals( a, b );
            }

            int IEqualityComparer<object>.GetHashCode( object o )
            {
                return RuntimeHelpers.GetHashCode( o );
            }
        }

        /// <summary>
        /// Draws column 0 of a tree: the indent, the expander, the image from the column's
        /// ImageGetter, then the text with DrawTextGdi in what is left.
        /// </summary>
        public class TreeRenderer : BaseRenderer
        {
            internal const int Indent = 16;

            public override void Render( Graphics g, Rectangle r )
            {
                TreeListView tree = (TreeListView)this.ListView;
                int x = r.X + this.ListItem.Depth * Indent;
                if ( tree.CanExpand( this.RowObject ) )
                {
                    Rectangle box = new Rectangle( x + 4, r.Y + ( r.Height - 8 ) / 2, 8, 8 );
                    using ( Pen pen = new Pen( this.GetForegroundColor() ) )
                    {
                        g.DrawRectangle( pen, box );
                        g.DrawLine( pen, box.X + 2, box.Y + 4, box.Right - 2, box.Y + 4 );
                        if ( !tree.IsExpanded( this.RowObject ) )
                        {
                            g.DrawLine( pen, box.X + 4, box.Y + 2, box.X + 4, box.Bottom - 2 );
                        }
                    }
                }
                x += Indent;

                ImageList images = tree.SmallImageList;
                int image = this.Column.GetImage( this.RowObject );
                if ( images != null && image >= 0 && image < images.Images.Count )
                {
                    images.Draw( g, x, r.Y + ( r.Height - images.ImageSize.Height ) / 2, image );
                    x += images.ImageSize.Width + 2;
                }
                this.DrawTextGdi( g, new Rectangle( x, r.Y, Math.Max( 0, r.Right - x ), r.Height ), this.Column.GetStringValue( this.RowObject ) );
            }
        }
    }
}

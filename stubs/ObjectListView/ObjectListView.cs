// Stands in for the ObjectListView library; it is not that library. Only what the editor calls is here.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    /// <summary>
    /// An owner-drawn ListView in Details view whose rows are OLVListItems. Every cell is drawn
    /// from the row's model by its column's renderer, after the FormatRow and FormatCell events.
    /// Columns are taken in index order; the list never sorts.
    /// </summary>
    public class ObjectListView : ListView, ISupportInitialize
    {
        public enum CellEditActivateMode
        {
            None,
            SingleClick
        }

        private const int WM_CONTEXTMENU = 0x007B;

        private readonly List<OLVColumn> allColumns = new List<OLVColumn>();
        private readonly BaseRenderer defaultRenderer = new BaseRenderer();
        private readonly ToolTip toolTip = new ToolTip();
        private readonly Timer toolTipTimer = new Timer();
        private OLVListItem toolTipItem;
        private int toolTipColumn = -1;
        private CellEditEventArgs editArgs;
        private bool finishing;
        private object dragModel;
        private ModelDropEventArgs dropArgs;
        private OLVListItem dropItem;

        /// <summary>
        /// The model that was selected before the current click; a click on it starts an edit.
        /// </summary>
        internal object editableModel;

        public ObjectListView()
        {
            this.View = View.Details;
            this.OwnerDraw = true;
            this.toolTipTimer.Interval = 500;
            this.toolTipTimer.Tick += this.ShowCellToolTip;
        }

        public event EventHandler<FormatRowEventArgs> FormatRow;
        public event EventHandler<FormatCellEventArgs> FormatCell;
        public event CellEditEventHandler CellEditStarting;
        public event CellEditEventHandler CellEditFinishing;
        public event EventHandler<CellRightClickEventArgs> CellRightClick;
        public event EventHandler<ToolTipShowingEventArgs> CellToolTipShowing;
        public event EventHandler<ModelDropEventArgs> ModelCanDrop;
        public event EventHandler<ModelDropEventArgs> ModelDropped;
        public event EventHandler<BeforeSortingEventArgs> BeforeSorting;

        public List<OLVColumn> AllColumns
        {
            get { return this.allColumns; }
        }

        public Color AlternateRowBackColor { get; set; }
        public bool UseAlternatingBackColors { get; set; }
        public bool UseCellFormatEvents { get; set; }
        public CellEditActivateMode CellEditActivation { get; set; }
        public bool IsSimpleDragSource { get; set; }

        public bool IsSimpleDropSink
        {
            get { return this.AllowDrop; }
            set { this.AllowDrop = value; }
        }

        // Stored only; nothing reads them.
        public string EmptyListMsg { get; set; }
        public bool IsSearchOnSortColumn { get; set; }
        public Color SelectedColumnTint { get; set; }
        public bool ShowSortIndicators { get; set; }
        public bool UseTranslucentSelection { get; set; }
        public new bool ShowItemToolTips { get; set; }
        public new bool VirtualMode { get; set; }

        public int SelectedIndex
        {
            get { return this.SelectedIndices.Count > 0 ? this.SelectedIndices[0] : -1; }
        }

        /// <summary>
        /// Setting it selects, focuses and scrolls to that model's row; null or a model without a
        /// row clears the selection.
        /// </summary>
        public object SelectedObject
        {
            get
            {
                OLVListItem item = this.GetItem( this.SelectedIndex );
                return item == null ? null : item.RowObject;
            }
            set
            {
                int index = this.IndexOfModel( value );
                if ( index < 0 || this.SelectedIndices.Count != 1 || this.SelectedIndex != index )
                {
                    this.SelectedIndices.Clear();
                    if ( index >= 0 )
                    {
                        this.Items[index].Selected = true;
                    }
                }
                if ( index >= 0 )
                {
                    this.Items[index].Focused = true;
                    this.EnsureVisible( index );
                }
            }
        }

        public OLVListItem GetItem( int index )
        {
            return index >= 0 && index < this.Items.Count ? (OLVListItem)this.Items[index] : null;
        }

        /// <summary>
        /// The row showing model, compared by reference; -1 when none does.
        /// </summary>
        internal int IndexOfModel( object model )
        {
            for ( int i = 0; model != null && i < this.Items.Count; i++ )
            {
                if ( ReferenceEquals( ( (OLVListItem)this.Items[i] ).RowObject, model ) )
                {
                    return i;
                }
            }
            return -1;
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                this.toolTip.Dispose();
                this.toolTipTimer.Dispose();
            }
            base.Dispose( disposing );
        }

        // Drawing

        protected override void OnDrawColumnHeader( DrawListViewColumnHeaderEventArgs e )
        {
            e.DrawDefault = true;
        }

        protected override void OnDrawItem( DrawListViewItemEventArgs e )
        {
            // Cells are drawn in OnDrawSubItem.
        }

        protected override void OnDrawSubItem( DrawListViewSubItemEventArgs e )
        {
            OLVListItem item = e.Item as OLVListItem;
            OLVColumn column = e.ColumnIndex < this.Columns.Count ? this.Columns[e.ColumnIndex] as OLVColumn : null;
            if ( item == null || column == null )
            {
                e.DrawDefault = true;
                return;
            }
            // The bounds of sub-item 0 span the whole row.
            Rectangle cell = e.Bounds;
            cell.Width = column.Width;
            OLVListItem format = this.FormatItem( item, e.ItemIndex, e.ColumnIndex );
            BaseRenderer renderer = column.Renderer ?? this.defaultRenderer;
            renderer.Render( this, column, item, format, e.Graphics, cell );

            if ( item == this.dropItem )
            {
                using ( Pen pen = new Pen( SystemColors.HotTrack, 2 ) )
                {
                    e.Graphics.DrawLine( pen, cell.Left, cell.Top + 1, cell.Right, cell.Top + 1 );
                    e.Graphics.DrawLine( pen, cell.Left, cell.Bottom - 1, cell.Right, cell.Bottom - 1 );
                }
            }
        }

        /// <summary>
        /// Runs FormatRow, the alternate row colour and FormatCell on a scratch copy of the row, so
        /// that drawing never changes the real item.
        /// </summary>
        private OLVListItem FormatItem( OLVListItem item, int rowIndex, int columnIndex )
        {
            OLVListItem format = new OLVListItem( item.RowObject );
            format.ForeColor = this.ForeColor;
            format.BackColor = this.BackColor;
            format.Font = this.Font;
            this.FormatRow?.Invoke( this, new FormatRowEventArgs( format ) );
            if ( this.UseAlternatingBackColors && rowIndex % 2 == 1 && format.BackColor == this.BackColor )
            {
                format.BackColor = this.AlternateRowBackColor;
            }
            if ( this.UseCellFormatEvents )
            {
                this.FormatCell?.Invoke( this, new FormatCellEventArgs( format, columnIndex ) );
            }
            return format;
        }

        private Rectangle GetCellBounds( OLVListItem item, int columnIndex )
        {
            Rectangle r = item.Bounds;
            for ( int i = 0; i < columnIndex; i++ )
            {
                r.X += this.Columns[i].Width;
            }
            r.Width = this.Columns[columnIndex].Width;
            return r;
        }

        /// <summary>
        /// The column under client x on item's row, or -1 right of the last column.
        /// </summary>
        private int GetColumnAt( OLVListItem item, int x )
        {
            int right = item.Bounds.X;
            for ( int i = 0; i < this.Columns.Count; i++ )
            {
                right += this.Columns[i].Width;
                if ( x < right )
                {
                    return i;
                }
            }
            return -1;
        }

        // Columns

        protected override void OnResize( EventArgs e )
        {
            base.OnResize( e );
            this.FillFreeSpace();
        }

        protected override void OnColumnWidthChanged( ColumnWidthChangedEventArgs e )
        {
            base.OnColumnWidthChanged( e );
            OLVColumn column = this.Columns[e.ColumnIndex] as OLVColumn;
            if ( column != null && !column.FillsFreeSpace )
            {
                this.FillFreeSpace();
            }
        }

        private void FillFreeSpace()
        {
            OLVColumn last = this.Columns.Count > 0 ? this.Columns[this.Columns.Count - 1] as OLVColumn : null;
            if ( last == null || !last.FillsFreeSpace )
            {
                return;
            }
            int width = this.ClientSize.Width;
            // Mono counts the vertical scroll bar as client area; leave room for it.
            if ( this.Width - width < SystemInformation.VerticalScrollBarWidth )
            {
                width -= SystemInformation.VerticalScrollBarWidth;
            }
            for ( int i = 0; i < this.Columns.Count - 1; i++ )
            {
                width -= this.Columns[i].Width;
            }
            last.Width = Math.Max( 20, width );
        }

        /// <summary>
        /// The list never sorts; BeforeSorting is raised for a header click all the same.
        /// </summary>
        protected override void OnColumnClick( ColumnClickEventArgs e )
        {
            base.OnColumnClick( e );
            this.BeforeSorting?.Invoke( this, new BeforeSortingEventArgs() );
        }

        // Mouse

        protected override void OnSelectedIndexChanged( EventArgs e )
        {
            // A change made by a mouse button is part of a click, which must not start an edit.
            if ( Control.MouseButtons == MouseButtons.None )
            {
                this.editableModel = this.SelectedObject;
            }
            base.OnSelectedIndexChanged( e );
        }

        protected override void OnMouseUp( MouseEventArgs e )
        {
            base.OnMouseUp( e );
            if ( e.Button == MouseButtons.Left && this.CellEditActivation == CellEditActivateMode.SingleClick )
            {
                OLVListItem item = this.GetItemAt( e.X, e.Y ) as OLVListItem;
                if ( item != null && this.editableModel != null && ReferenceEquals( item.RowObject, this.editableModel ) )
                {
                    this.EditSubItem( item, this.GetColumnAt( item, e.X ) );
                }
            }
            this.editableModel = this.SelectedObject;
        }

        /// <summary>
        /// A right click focuses the list, selects the row under the pointer and raises
        /// CellRightClick before ContextMenuStrip is shown, so the handler can choose the menu.
        /// </summary>
        protected override void WndProc( ref Message m )
        {
            if ( m.Msg != WM_CONTEXTMENU )
            {
                base.WndProc( ref m );
                return;
            }
            this.HideCellToolTip();
            this.Focus();
            Point p = this.PointToClient( Control.MousePosition );
            OLVListItem item = this.GetItemAt( p.X, p.Y ) as OLVListItem;
            if ( item != null && !item.Selected )
            {
                this.SelectedObject = item.RowObject;
            }
            this.CellRightClick?.Invoke( this, new CellRightClickEventArgs( item == null ? null : item.RowObject, item == null ? -1 : this.GetColumnAt( item, p.X ) ) );
            if ( this.ContextMenuStrip != null )
            {
                this.ContextMenuStrip.Show( this, p );
            }
            this.editableModel = this.SelectedObject;
        }

        // Tooltips

        protected override void OnMouseDown( MouseEventArgs e )
        {
            this.HideCellToolTip();
            base.OnMouseDown( e );
        }

        protected override void OnMouseMove( MouseEventArgs e )
        {
            base.OnMouseMove( e );
            OLVListItem item = this.GetItemAt( e.X, e.Y ) as OLVListItem;
            int column = item == null ? -1 : this.GetColumnAt( item, e.X );
            if ( item != this.toolTipItem || column != this.toolTipColumn )
            {
                this.toolTipItem = item;
                this.toolTipColumn = column;
                this.toolTip.Hide( this );
                this.toolTipTimer.Stop();
                if ( column >= 0 )
                {
                    this.toolTipTimer.Start();
                }
            }
        }

        protected override void OnMouseLeave( EventArgs e )
        {
            base.OnMouseLeave( e );
            this.toolTipItem = null;
            this.HideCellToolTip();
        }

        /// <summary>
        /// Hides the tooltip until the pointer moves to another cell.
        /// </summary>
        private void HideCellToolTip()
        {
            this.toolTipTimer.Stop();
            this.toolTip.Hide( this );
        }

        /// <summary>
        /// Runs when the pointer has rested on one cell for the timer's interval.
        /// </summary>
        private void ShowCellToolTip( object sender, EventArgs e )
        {
            this.toolTipTimer.Stop();
            if ( this.toolTipItem == null || this.toolTipColumn < 0 || this.editArgs != null )
            {
                return;
            }
            ToolTipShowingEventArgs args = new ToolTipShowingEventArgs( this.toolTipItem.RowObject, (OLVColumn)this.Columns[this.toolTipColumn] );
            this.CellToolTipShowing?.Invoke( this, args );
            if ( String.IsNullOrEmpty( args.Text ) )
            {
                return;
            }
            this.toolTip.ToolTipTitle = args.Title ?? "";
            this.toolTip.ToolTipIcon = (ToolTipIcon)args.StandardIcon;
            Point p = this.PointToClient( Control.MousePosition );
            this.toolTip.Show( args.Text, this, p.X, p.Y + 20 );
        }

        // Editing

        /// <summary>
        /// Raises CellEditStarting for the cell; a control the handler puts in e.Control is placed
        /// over the cell and focused, and a ComboBox is dropped down. Any open edit finishes first.
        /// </summary>
        public void EditSubItem( OLVListItem item, int subItemIndex )
        {
            if ( item == null || subItemIndex < 0 || subItemIndex >= this.Columns.Count || this.finishing )
            {
                return;
            }
            OLVColumn column = this.Columns[subItemIndex] as OLVColumn;
            if ( column == null || !column.IsEditable )
            {
                return;
            }
            if ( this.editArgs != null )
            {
                this.FinishCellEdit( this.editArgs.Control );
            }
            this.HideCellToolTip();
            // The handler reads the row colour from the item.
            item.BackColor = this.FormatItem( item, item.Index, subItemIndex ).BackColor;
            CellEditEventArgs e = new CellEditEventArgs( item, column, this.GetCellBounds( item, subItemIndex ) );
            this.CellEditStarting?.Invoke( this, e );
            if ( e.Cancel || e.Control == null )
            {
                return;
            }

            Control control = e.Control;
            this.editArgs = e;
            control.Bounds = e.CellBounds;
            this.Controls.Add( control );
            control.BringToFront();
            control.Show();
            control.Focus();
            control.LostFocus += delegate { this.FinishLater( control, true ); };
            ComboBox combo = control as ComboBox;
            if ( combo != null )
            {
                combo.SelectionChangeCommitted += delegate { this.FinishLater( control, false ); };
                combo.DropDownClosed += delegate { this.FinishLater( control, false ); };
                combo.DroppedDown = true;
            }
        }

        /// <summary>
        /// Finishes the edit with control once its own event has returned; after a focus change,
        /// only when the focus has not come back to it.
        /// </summary>
        private void FinishLater( Control control, bool unlessFocused )
        {
            if ( !this.IsHandleCreated )
            {
                return;
            }
            this.BeginInvoke( (MethodInvoker)delegate
            {
                if ( !unlessFocused || !control.ContainsFocus )
                {
                    this.FinishCellEdit( control );
                }
            } );
        }

        /// <summary>
        /// Raises CellEditFinishing with the open editor, then removes and disposes it. The
        /// handler may open dialogs; focus events meanwhile do nothing.
        /// </summary>
        private void FinishCellEdit( Control control )
        {
            if ( this.finishing || this.editArgs == null || this.editArgs.Control != control )
            {
                return;
            }
            this.finishing = true;
            try
            {
                this.CellEditFinishing?.Invoke( this, this.editArgs );
            }
            finally
            {
                this.finishing = false;
                this.CancelCellEdit();
                this.Invalidate();
            }
        }

        /// <summary>
        /// Removes an open editor without raising CellEditFinishing.
        /// </summary>
        public void CancelCellEdit()
        {
            if ( this.editArgs == null || this.finishing )
            {
                return;
            }
            Control control = this.editArgs.Control;
            this.editArgs = null;
            bool focused = control.ContainsFocus;
            this.Controls.Remove( control );
            control.Dispose();
            if ( focused )
            {
                this.Focus();
            }
        }

        // Drag and drop

        protected override void OnItemDrag( ItemDragEventArgs e )
        {
            base.OnItemDrag( e );
            OLVListItem item = e.Item as OLVListItem;
            if ( !this.IsSimpleDragSource || item == null )
            {
                return;
            }
            this.dragModel = item.RowObject;
            this.DoDragDrop( this.dragModel, DragDropEffects.All );
            this.dragModel = null;
            this.dropArgs = null;
            this.SetDropItem( null );
            this.editableModel = null;
        }

        protected override void OnDragEnter( DragEventArgs e )
        {
            base.OnDragEnter( e );
            this.UpdateDrop( e );
        }

        protected override void OnDragOver( DragEventArgs e )
        {
            base.OnDragOver( e );
            this.UpdateDrop( e );
        }

        protected override void OnDragLeave( EventArgs e )
        {
            base.OnDragLeave( e );
            this.dropArgs = null;
            this.SetDropItem( null );
        }

        protected override void OnDragDrop( DragEventArgs e )
        {
            base.OnDragDrop( e );
            ModelDropEventArgs args = this.dropArgs;
            this.dropArgs = null;
            this.SetDropItem( null );
            if ( args != null && args.Effect != DragDropEffects.None )
            {
                this.ModelDropped?.Invoke( this, args );
            }
        }

        /// <summary>
        /// Asks ModelCanDrop about the row under the pointer whenever that row changes, and uses
        /// its answer as the drag effect. Only rows of this list can be dropped.
        /// </summary>
        private void UpdateDrop( DragEventArgs e )
        {
            OLVListItem target = null;
            if ( this.dragModel != null && this.IsSimpleDropSink )
            {
                Point p = this.PointToClient( new Point( e.X, e.Y ) );
                target = this.GetItemAt( p.X, p.Y ) as OLVListItem;
            }
            if ( target == null )
            {
                this.dropArgs = null;
            }
            else if ( this.dropArgs == null || !ReferenceEquals( this.dropArgs.TargetModel, target.RowObject ) )
            {
                this.dropArgs = new ModelDropEventArgs( this.dragModel, target.RowObject );
                this.ModelCanDrop?.Invoke( this, this.dropArgs );
            }
            e.Effect = this.dropArgs == null ? DragDropEffects.None : this.dropArgs.Effect;
            this.SetDropItem( e.Effect == DragDropEffects.None ? null : target );
        }

        private void SetDropItem( OLVListItem item )
        {
            if ( item != this.dropItem )
            {
                this.dropItem = item;
                this.Invalidate();
            }
        }
    }
}

// Stands in for the ObjectListView library; it is not that library. Only what the editor calls is here.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public delegate void CellEditEventHandler( object sender, CellEditEventArgs e );

    /// <summary>
    /// Item is a scratch copy of the row: what a handler sets on its ForeColor, BackColor and Font
    /// is used to draw the row, and nothing else changes.
    /// </summary>
    public class FormatRowEventArgs : EventArgs
    {
        internal FormatRowEventArgs( OLVListItem item )
        {
            this.Item = item;
        }

        public OLVListItem Item { get; private set; }

        public object Model
        {
            get { return this.Item.RowObject; }
        }
    }

    /// <summary>
    /// Raised per cell after FormatRow; Item carries the row's formatting so far.
    /// </summary>
    public class FormatCellEventArgs : FormatRowEventArgs
    {
        internal FormatCellEventArgs( OLVListItem item, int columnIndex ) : base( item )
        {
            this.ColumnIndex = columnIndex;
        }

        public int ColumnIndex { get; private set; }
    }

    /// <summary>
    /// The same object goes to CellEditStarting and CellEditFinishing. A starting handler that puts
    /// a control in Control gets it placed over CellBounds; Cancel stops the edit.
    /// </summary>
    public class CellEditEventArgs : EventArgs
    {
        internal CellEditEventArgs( OLVListItem item, OLVColumn column, Rectangle cellBounds )
        {
            this.ListViewItem = item;
            this.Column = column;
            this.CellBounds = cellBounds;
        }

        public OLVListItem ListViewItem { get; private set; }
        public OLVColumn Column { get; private set; }
        public Rectangle CellBounds { get; private set; }
        public Control Control { get; set; }
        public bool Cancel { get; set; }

        public object RowObject
        {
            get { return this.ListViewItem.RowObject; }
        }
    }

    /// <summary>
    /// Model is null and ColumnIndex -1 when the click is not on a cell.
    /// </summary>
    public class CellRightClickEventArgs : EventArgs
    {
        internal CellRightClickEventArgs( object model, int columnIndex )
        {
            this.Model = model;
            this.ColumnIndex = columnIndex;
        }

        public object Model { get; private set; }
        public int ColumnIndex { get; private set; }
    }

    /// <summary>
    /// The tooltip shows only when a handler sets Text.
    /// </summary>
    public class ToolTipShowingEventArgs : EventArgs
    {
        internal ToolTipShowingEventArgs( object model, OLVColumn column )
        {
            this.Model = model;
            this.Column = column;
        }

        public object Model { get; private set; }
        public OLVColumn Column { get; private set; }
        public string Title { get; set; }
        public string Text { get; set; }
        public ToolTipControl.StandardIcons StandardIcon { get; set; }
    }

    /// <summary>
    /// SourceModels holds the one dragged model. Effect starts as None; ModelCanDrop sets it.
    /// </summary>
    public class ModelDropEventArgs : EventArgs
    {
        internal ModelDropEventArgs( object source, object target )
        {
            this.SourceModels = new ArrayList();
            this.SourceModels.Add( source );
            this.TargetModel = target;
            this.Effect = DragDropEffects.None;
        }

        public IList SourceModels { get; private set; }
        public object TargetModel { get; private set; }
        public DragDropEffects Effect { get; set; }
    }

    public class BeforeSortingEventArgs : EventArgs
    {
        public bool Canceled { get; set; }
    }

    public static class ToolTipControl
    {
        /// <summary>
        /// Same values as ToolTipIcon.
        /// </summary>
        public enum StandardIcons
        {
            None = 0,
            Info = 1,
            Warning = 2,
            Error = 3
        }
    }
}

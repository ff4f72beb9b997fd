// Stands in for the ObjectListView library; it is not that library. Only what the editor calls is here.
using System.Drawing;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    /// <summary>
    /// Draws one cell: fills its background, then draws the column's text with DrawTextGdi.
    /// The properties describe the cell being drawn.
    /// </summary>
    public class BaseRenderer
    {
        private Color foreColor;
        private Color backColor;

        public ObjectListView ListView { get; private set; }
        public OLVColumn Column { get; private set; }
        public OLVListItem ListItem { get; private set; }
        public Rectangle Bounds { get; private set; }
        public Font Font { get; private set; }
        public bool IsItemSelected { get; private set; }
        public bool CanWrap { get; set; }

        public bool IsDrawBackground
        {
            get { return true; }
        }

        public object RowObject
        {
            get { return this.ListItem.RowObject; }
        }

        /// <summary>
        /// format holds the colours and font the format events chose for this cell.
        /// </summary>
        internal void Render( ObjectListView list, OLVColumn column, OLVListItem item, OLVListItem format, Graphics g, Rectangle cell )
        {
            this.ListView = list;
            this.Column = column;
            this.ListItem = item;
            this.Bounds = cell;
            this.Font = format.Font;
            this.IsItemSelected = item.Selected;
            this.foreColor = format.ForeColor;
            this.backColor = format.BackColor;

            Color back = this.IsItemSelected && list.FullRowSelect ? SystemColors.Highlight : this.backColor;
            using ( SolidBrush brush = new SolidBrush( back ) )
            {
                g.FillRectangle( brush, cell );
            }
            this.Render( g, cell );
        }

        public virtual void Render( Graphics g, Rectangle r )
        {
            this.DrawTextGdi( g, r, this.Column.GetStringValue( this.RowObject ) );
        }

        protected virtual void DrawTextGdi( Graphics g, Rectangle r, string txt )
        {
            TextFormatFlags flags = TextFormatFlags.NoPrefix | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis |
                                    TextFormatFlags.PreserveGraphicsTranslateTransform;
            flags |= this.CanWrap ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine;
            TextRenderer.DrawText( g, txt, this.Font, r, this.GetForegroundColor(), flags );
        }

        /// <summary>
        /// Selected cells use the system highlight colours: every cell with full-row select,
        /// otherwise only column 0.
        /// </summary>
        public Color GetForegroundColor()
        {
            return this.IsHighlighted() ? SystemColors.HighlightText : this.foreColor;
        }

        public Color GetTextBackgroundColor()
        {
            return this.IsHighlighted() ? SystemColors.Highlight : this.backColor;
        }

        private bool IsHighlighted()
        {
            return this.IsItemSelected && ( this.ListView.FullRowSelect || this.Column.Index == 0 );
        }
    }
}

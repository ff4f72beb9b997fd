/*
 * Draws a list cell's text in segments split at single-quote characters. The segments alternate
 * between plain text in the normal font and color and bold text in a color taken from the color
 * manager. The quotes themselves are not drawn. Segments are laid out left to right, and drawing
 * stops with an ellipsis once a segment would come within 15 pixels of the right edge.
 */
using System;
using System.Text;
using BrightIdeasSoftware;
using System.Drawing;
using System.Windows.Forms;

namespace ConversationEditor
{
    /// <summary>
    /// The highlight color is looked up from the manager on each draw rather than stored as a
    /// Color.
    /// </summary>
    class ParamRenderer : BaseRenderer
    {
        protected Common.ColorManager manager;
        protected Common.ManagedColor color;

        public ParamRenderer( Common.ColorManager colorManager, Common.ManagedColor managedColor )
        {
            this.manager = colorManager;
            this.color = managedColor;
        }

        protected override void DrawTextGdi( Graphics g, Rectangle r, String txt )
        {
            // The given rectangle is widened to the full cell width before layout.
            r.Width = this.Bounds.Width;

            Color colorBlue = this.manager.GetColor( this.color );
            // The text background stays transparent unless background drawing is on, the cell is
            // selected in column 0, and full-row select is off.
            Color lit = Color.Transparent;
            if ( this.IsDrawBackground )
            {
                if ( this.IsItemSelected && this.Column.Index == 0 )
                {
                    if ( !this.ListView.FullRowSelect )
                    {
                        lit = GetTextBackgroundColor();
                    }
                }
            }
            TextFormatFlags flags = TextFormatFlags.NoPrefix | TextFormatFlags.VerticalCenter | TextFormatFlags.PreserveGraphicsTranslateTransform;
            if ( !this.CanWrap )
            {
                flags |= TextFormatFlags.SingleLine;
            }

            bool special = false;
            Font fontBold = new Font( this.Font, FontStyle.Bold );

            int offsetX = 0;
            StringBuilder sB = new StringBuilder();

            // A quote ends the current segment and switches between plain and highlighted style.
            // Example: Give 'Sword' now draws Give in plain style, Sword in bold color, and now in
            // plain style again.
            for ( int i = 0; i < txt.Length; ++i )
            {
                if ( txt[i] == '\'' )
                {
                    if ( sB.Length > 0 )
                    {
                        string substring = sB.ToString();

                        var size = TextRenderer.MeasureText( g, substring, special ? fontBold : this.Font, r.Size, flags );

                        // The advance is the measured width minus half the measured height.
                        // Example: a 60 by 14 measurement moves offsetX on by 53.
                        int actualWidth = size.Width - (size.Height / 2);

                        Rectangle rect = new Rectangle();
                        rect.X = r.X + offsetX;
                        rect.Y = r.Y;
                        rect.Width = Math.Min( r.Width - offsetX, size.Width );
                        rect.Height = r.Height;

                        // If the segment plus a 15-pixel margin reaches the right edge, it is
                        // drawn clipped with an ellipsis and drawing ends; the bold font is
                        // disposed on this early return as well.
                        if ( rect.X + Math.Min( r.Width - offsetX, actualWidth ) + 15 >= r.X + r.Width )
                        {
                            rect.Width = Math.Min( r.Width - offsetX, actualWidth );

                            TextRenderer.DrawText( g, substring, special ? fontBold : this.Font, rect, ( special ? colorBlue : this.GetForegroundColor() ), lit,
                                flags | TextFormatFlags.EndEllipsis );
                            fontBold.Dispose();
                            return;
                        }

                        TextRenderer.DrawText( g, substring, special ? fontBold : this.Font, rect, ( special ? colorBlue : this.GetForegroundColor() ), lit,
                            flags );
                        offsetX += actualWidth;
                    }
                    // Two quotes in a row leave an empty segment, which draws nothing but still
                    // switches the style.
                    sB = new StringBuilder();
                    special = !special;
                }
                else
                {
                    sB.Append( txt[i] );
                }
            }
            // Text after the last quote, or the whole text when there is no quote, is drawn with
            // an ellipsis using its full measured width.
            if ( sB.Length > 0 )
            {
                string substring = sB.ToString();

                Size size = TextRenderer.MeasureText( g, substring, ( special ? fontBold : this.Font ), r.Size, flags );

                int actualWidth = size.Width;

                Rectangle rect = new Rectangle();
                rect.X = r.X + offsetX;
                rect.Y = r.Y;
                rect.Width = Math.Min( r.Width - offsetX, actualWidth );
                rect.Height = r.Height;

                TextRenderer.DrawText( g, substring, ( special ? fontBold : this.Font ), rect, ( special ? colorBlue : this.GetForegroundColor() ), lit,
                    flags | TextFormatFlags.EndEllipsis );
            }
            fontBold.Dispose();
        }
    }
}

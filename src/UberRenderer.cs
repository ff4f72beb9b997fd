/*
 * Draws a tree-list cell's text in segments, switching color and font at marker characters. Square
 * brackets use the Objective color, angle brackets the Reward color, braces bold text, and percent
 * pairs dark orange. Opening marks save the current style on two stacks and closing marks restore
 * it, so marks can nest. Drawing stops with an ellipsis once a segment nears the right edge.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using BrightIdeasSoftware;
using Common;

namespace ConversationEditor {
    class UberRenderer : TreeListView.TreeRenderer {
        protected ColorManager manager;

        public UberRenderer(ColorManager colorManager) {
            manager = colorManager;
        }

        protected override void DrawTextGdi(Graphics g, Rectangle r, String txt) {
            Color blue = manager.GetColor(ManagedColor.Objective);
            Color green = manager.GetColor(ManagedColor.Reward);
            // Newlines become the two characters backslash and n, so a multi-line value is shown
            // in one row.
            txt = txt.Replace("\n", "\\n");

            Color backColor = Color.Transparent;
            // The text background is filled only for a selected item's first column when full-row
            // select is off; otherwise it stays transparent.
            if (IsDrawBackground && this.IsItemSelected
             && Column.Index == 0 && !ListView.FullRowSelect) {
                backColor = GetTextBackgroundColor();
            }
            TextFormatFlags flags = TextFormatFlags.NoPrefix | 
                                    TextFormatFlags.VerticalCenter | 
                                    TextFormatFlags.PreserveGraphicsTranslateTransform;
            if (!CanWrap) {
                flags |= TextFormatFlags.SingleLine;
            }
            Color fgColor = GetForegroundColor();
            Color currentColor = fgColor;
            Color orange = Color.DarkOrange;
            Stack<Color> colorHistory = new Stack<Color>();
            Stack<Font> fontHistory = new Stack<Font>();
            Font currentFont = Font;
            // secondFont is the cell font itself, so brackets and angle brackets change only the
            // color.
            Font secondFont = Font;
            // This bold copy is disposed before either exit of the method.
            Font thirdFont = new Font(Font, FontStyle.Bold);

            int currentPosition = 0;
            bool objectivesAreActive = false; //track odd / even for %
            int start = 0; //beginning of the string
            int end; //ending of the string
            //go over each character
            for (end = 0; end < txt.Length; end++) {
                //always switch area for these characters
                bool dynamic = false;
                bool popping = false;

                // Offset 0 keeps an opening mark out of the previous segment so it starts the next
                // one, while 1 takes a closing mark into the segment it ends. For "a[b]c", the '['
                // draws "a", the ']' draws "[b]" in the Objective color, and "c" is drawn after
                // the loop.
                int offset = 0;
                if (txt[end] == '[' || txt[end] == '<' || txt[end] == '{') {
                    dynamic = true;
                    offset = 0;
                }
                else if (txt[end] == ']' || txt[end] == '>' || txt[end] == '}') {
                    dynamic = true;
                    popping = true;
                    offset = 1;
                }
                else if (txt[end] == '%') {
                    dynamic = true;
                    // A percent sign opens when the toggle is off and closes when it is on, so
                    // percent signs pair up in order.
                    if (objectivesAreActive) {
                        offset = 1;
                        popping = true;
                    }
                    else {
                        offset = 0;
                    }
                    objectivesAreActive = !objectivesAreActive;
                }

                // A marker right at start draws nothing and stays at the head of the following
                // segment.
                if (dynamic && end - start > 0) {
                    //this string is static
                    string after = txt.Substring(start, end - start + offset);
                    Size size = TextRenderer.MeasureText(g, after, currentFont, r.Size, flags);
                    // realSize, not the measured width, advances currentPosition so consecutive
                    // segments abut; for a 40 by 14 pixel measurement the position moves 33
                    // pixels.
                    int realSize = size.Width - size.Height / 2; // remove padding at end

                    Rectangle finalRect = new Rectangle();
                    finalRect.X = r.X + currentPosition;
                    finalRect.Y = r.Y;
                    finalRect.Width = Math.Min(r.Width - currentPosition, size.Width);
                    finalRect.Height = r.Height;

                    // If this segment would end within 15 pixels of the cell's right edge, it is
                    // drawn trimmed with an ellipsis and the rest of the text is skipped.
                    if (finalRect.X + Math.Min(r.Width - currentPosition, realSize) + 15 >= r.X + r.Width) {
                        finalRect.Width = Math.Min(r.Width - currentPosition, realSize);
                        TextRenderer.DrawText(g, after, currentFont, finalRect, currentColor, backColor, flags | TextFormatFlags.EndEllipsis);
                        thirdFont.Dispose();
                        return;
                    }
                    else {
                        //draw the text
                        TextRenderer.DrawText(g, after, currentFont, finalRect, currentColor, backColor, flags);
                        // After a closing mark start moves past it; after an opening mark start
                        // stays on it.
                        start = end + offset;
                        currentPosition += realSize; //we track draw size with real size
                    }
                }

                // A closing mark without a matching opening mark keeps the current style.
                if (popping && colorHistory.Count > 0) {
                    //pop a color
                    currentColor = colorHistory.Pop();
                    //pop a font
                    currentFont = fontHistory.Pop();
                }
                else if (txt[end] == '[') {
                    //push a color
                    colorHistory.Push(currentColor);
                    currentColor = blue;
                    //push a font
                    fontHistory.Push(currentFont);
                    currentFont = secondFont;
                }
                else if (txt[end] == '<') {
                    //push a color
                    colorHistory.Push(currentColor);
                    currentColor = green;
                    //push a font
                    fontHistory.Push(currentFont);
                    currentFont = secondFont;
                }
                else if (txt[end] == '{') {
                    //push a color
                    colorHistory.Push(currentColor);
                    currentColor = fgColor;
                    //push a font
                    fontHistory.Push(currentFont);
                    currentFont = thirdFont;
                }
                else if (txt[end] == '%' && objectivesAreActive) { //end already switched
                    //push a color
                    colorHistory.Push(currentColor);
                    // The unchanged font is still pushed so the closing percent sign's pop has a
                    // matching font entry.
                    currentColor = orange;
                    //push a font
                    fontHistory.Push(currentFont);
                }
            }

            // The remaining text, in whatever style is still open, gets all width left in the cell
            // and an ellipsis if it does not fit.
            if (end > start) {
                string after = txt.Substring(start, end - start);
                Size size = TextRenderer.MeasureText(g, after, currentFont, r.Size, flags);
                Rectangle finalRect = new Rectangle();
                finalRect.X = r.X + currentPosition;
                finalRect.Y = r.Y;
                finalRect.Width = r.Width - currentPosition;
                finalRect.Height = r.Height;
                TextRenderer.DrawText(g, after, currentFont, finalRect, currentColor, backColor, flags | TextFormatFlags.EndEllipsis);
                start = end;
            }
            thirdFont.Dispose();
        }
    }
}
